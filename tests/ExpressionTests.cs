/*
 * Builds expression nodes from handles with distinct ids and checks that each part reads back the
 * id it was given, so swapped arguments show up as a mismatch. The first fact also expects
 * Describe to return null on each node it builds.
 */
using System;
using Xunit;

public class ExpressionTests
{
	[Fact]
	public void NodesKeepTheirPartsAndDescribeAsNull()
	{
		var query = new ExpressionQuery(new Handle<Context>(1), new Handle<Index>(2), new Handle<Parent>(3));
		// Assert.Equal on arrays compares element by element, so one assertion checks all three
		// ids in order.
		Assert.Equal(new[] { 1, 2, 3 }, new[] { query.Source.Id, query.Target.Id, query.Filter.Id });
		Assert.Null(query.Describe());

		// The page size is a plain int, not a handle, but it sits in the same int array, so 6 must
		// follow 4 and 5.
		var paged = new PagedFilter(new Handle<Context>(4), new Handle<ChildKey>(5), 6);
		Assert.Equal(new[] { 4, 5, 6 }, new[] { paged.Source.Id, paged.Columns.Id, paged.PageSize });
		Assert.Null(paged.Describe());

		var paired = new PairedSelector(new Handle<Context>(7), new Handle<Index>(8));
		Assert.Equal(new[] { 7, 8 }, new[] { paired.Source.Id, paired.Key.Id });
		Assert.Null(paired.Describe());

		var sized = new SizedFilter(new Handle<Context>(9), new Handle<ChildKey>(10), 11);
		Assert.Equal(new[] { 9, 10, 11 }, new[] { sized.Source.Id, sized.Columns.Id, sized.Limit });
		Assert.Null(sized.Describe());

		var ordered = new OrderedSelector(new Handle<Context>(12), new Handle<Parent>(13));
		Assert.Equal(new[] { 12, 13 }, new[] { ordered.Source.Id, ordered.Order.Id });
		Assert.Null(ordered.Describe());
	}

	[Fact]
	public void JoinHoldsItsParts()
	{
		var join = JoinExpression.Join(new Handle<Anchor>(1), new Handle<Context>(2), new Handle<Anchor>(3));
		Assert.Equal(new[] { 1, 2, 3 }, new[] { join.Left.Id, join.Source.Id, join.Right.Id });
	}

	[Fact]
	public void CreateHoldsItsParts()
	{
		var typed = ExpressionFactory.Create(new Handle<Context>(1), new Handle<ChildKey>(2), new Handle<Edge.Payload>(3));
		Assert.Equal(new[] { 1, 2, 3 }, new[] { typed.Source.Id, typed.Columns.Id, typed.Payload.Id });
	}
}
