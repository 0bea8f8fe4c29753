/*
 * Builds one object of each of four expression kinds from numbered handles and prints the ids each
 * part keeps, so the output shows which number ended up in which part.
 */
using System;

var query = new ExpressionQuery(new Handle<Context>(1), new Handle<Index>(2), new Handle<Parent>(3));
Console.WriteLine($"ExpressionQuery: source {query.Source.Id}, target {query.Target.Id}, filter {query.Filter.Id}");

var paged = new PagedFilter(new Handle<Context>(4), new Handle<ChildKey>(5), 20);
Console.WriteLine($"PagedFilter: source {paged.Source.Id}, columns {paged.Columns.Id}, page size {paged.PageSize}");

// JoinExpression and ExpressionFactory are built through static methods instead of constructors;
// here the output should read left 6, source 7, right 8.
var join = JoinExpression.Join(new Handle<Anchor>(6), new Handle<Context>(7), new Handle<Anchor>(8));
Console.WriteLine($"JoinExpression: left {join.Left.Id}, source {join.Source.Id}, right {join.Right.Id}");

var typed = ExpressionFactory.Create(new Handle<Context>(9), new Handle<ChildKey>(10), new Handle<Edge.Payload>(11));
Console.WriteLine($"TypedExpression: source {typed.Source.Id}, columns {typed.Columns.Id}, payload {typed.Payload.Id}");
