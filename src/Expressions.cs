/*
 * Defines immutable expression and descriptor nodes, each holding a context handle plus keys,
 * filters, anchors or a payload, all assigned once in the constructor, along with interfaces for
 * compiling, planning, visiting, writing and reading nodes. Expression classes override Describe,
 * while descriptor classes only carry data. JoinExpression and TypedExpression are built through
 * static methods: Join, and ExpressionFactory.Create, which adds a constraint on TM. The
 * interfaces pass a context handle with a child key, and pass the frame by ref so that changes
 * reach the caller's variable.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Holds a source context, a target index and a parent filter; the readonly fields keep the node
/// immutable after construction.
/// </summary>
public sealed class ExpressionQuery : ExpressionBase
{
	public readonly Handle<Context> Source;

	public readonly Handle<Index> Target;

	public readonly Handle<Parent> Filter;

	public ExpressionQuery(Handle<Context> source, Handle<Index> target, Handle<Parent> filter)
	{
		Source = source;
		Target = target;
		Filter = filter;
	}

	public override string Describe()
	{
		return null;
	}
}

public sealed class PagedFilter : ExpressionBase
{
	public readonly Handle<Context> Source;

	public readonly Handle<ChildKey> Columns;

	/// <summary>
	/// Stored exactly as given; the constructor accepts zero or negative values without checking.
	/// </summary>
	public readonly int PageSize;

	public PagedFilter(Handle<Context> source, Handle<ChildKey> columns, int pageSize)
	{
		Source = source;
		Columns = columns;
		PageSize = pageSize;
	}

	public override string Describe()
	{
		return null;
	}
}

public sealed class PairedSelector : ExpressionBase
{
	public readonly Handle<Context> Source;

	public readonly Handle<Index> Key;

	public PairedSelector(Handle<Context> source, Handle<Index> key)
	{
		Source = source;
		Key = key;
	}

	public override string Describe()
	{
		return null;
	}
}

public sealed class SizedFilter : ExpressionBase
{
	public readonly Handle<Context> Source;

	public readonly Handle<ChildKey> Columns;

	/// <summary>
	/// Like PageSize in PagedFilter, this value is stored without any range check.
	/// </summary>
	public readonly int Limit;

	public SizedFilter(Handle<Context> source, Handle<ChildKey> columns, int limit)
	{
		Source = source;
		Columns = columns;
		Limit = limit;
	}

	public override string Describe()
	{
		return null;
	}
}

/// <summary>
/// Adds no members, so it carries only what DescriptorBase defines.
/// </summary>
public sealed class NullDescriptor : DescriptorBase
{
}

public sealed class JoinExpression : DescriptorBase
{
	public readonly Handle<Anchor> Left;

	public readonly Handle<Context> Source;

	public readonly Handle<Anchor> Right;

	/// <summary>
	/// Private, so instances can only be created through Join, which passes its arguments in the
	/// same left, source, right order.
	/// </summary>
	private JoinExpression(Handle<Anchor> left, Handle<Context> source, Handle<Anchor> right)
	{
		Left = left;
		Source = source;
		Right = right;
	}

	public static JoinExpression Join(Handle<Anchor> left, Handle<Context> source, Handle<Anchor> right)
	{
		return new JoinExpression(left, source, right);
	}
}

public sealed class TypedExpression<TM> : DescriptorBase
{
	public readonly Handle<Context> Source;

	public readonly Handle<ChildKey> Columns;

	public readonly Handle<TM> Payload;

	/// <summary>
	/// Internal, so code outside the assembly must use ExpressionFactory.Create, which enforces the
	/// TM : Edge.Payload constraint that this class does not declare.
	/// </summary>
	internal TypedExpression(Handle<Context> source, Handle<ChildKey> columns, Handle<TM> payload)
	{
		Source = source;
		Columns = columns;
		Payload = payload;
	}
}

public static class ExpressionFactory
{
	/// <summary>
	/// TM must derive from Edge.Payload.
	/// </summary>
	public static TypedExpression<TM> Create<TM>(Handle<Context> source, Handle<ChildKey> columns, Handle<TM> payload) where TM : Edge.Payload
	{
		return new TypedExpression<TM>(source, columns, payload);
	}
}

public sealed class OrderedSelector : ExpressionBase
{
	public readonly Handle<Context> Source;

	public readonly Handle<Parent> Order;

	public OrderedSelector(Handle<Context> source, Handle<Parent> order)
	{
		Source = source;
		Order = order;
	}

	public override string Describe()
	{
		return null;
	}
}

/// <summary>
/// The self-referencing constraint ties TRoot to nodes that can expose their own resolved frame.
/// Compile maps a root, context, key and label to a binding from a parent handle to a descriptor.
/// </summary>
public interface IExpressionCompiler<TRoot> where TRoot : IExpressionNode<TRoot>
{
	Binding<Handle<Parent>, DescriptorBase> Compile(TRoot root, Handle<Context> context, Handle<ChildKey> key, Handle<Label> label);
}

public interface ISchemaWriter
{
	/// <summary>
	/// The level may be null. The frame is passed by ref, so whatever the writer changes stays
	/// visible to the caller.
	/// </summary>
	void Write(Handle<Context> context, Handle<ChildKey> key, ref Frame frame, Handle<Segment.Level>? level);

	void Begin(Handle<Context> context, Handle<ChildKey> key);

	void Finish(Handle<Context> context, ref Frame frame, Handle<Segment.Level>? level);

	void Close(Handle<Context> context);
}

public interface IPlanBuilder<TRoot>
{
	ScalarValue Plan(TRoot root, Handle<Context> context, Handle<ChildKey> key, Handle<Label> label, Cursor cursor);
}

public interface IResultReader<TRoot>
{
	Handle<Anchor> Read(IScopedWriter<TRoot> writer);
}

/// <summary>
/// Extends IDisposable, as IScopedWriter does, so callers can hold either one in a using block.
/// </summary>
public interface IScopedVisitor<TRoot> : IDisposable
{
	void Visit(TRoot root, Handle<Context> context, Handle<ChildKey> key, ref Frame frame, Handle<Segment.Level>? level);

	void Leave(TRoot root, Handle<Context> context, Handle<ChildKey> key);

	IEnumerable<Edge2<Cursor>> Enumerate(TRoot root, Handle<Context> context, Handle<ChildKey> key);

	void Reset(TRoot root, Handle<Context> context, Handle<ChildKey> key);

	ScalarValue Resolve(TRoot root, Handle<Context> context, Handle<ChildKey> key, Handle<Label> label, Cursor cursor);
}

public interface IScopedWriter<TRoot> : IDisposable
{
	void Emit(TRoot root, Handle<Context> context, ref Frame frame, Handle<Segment.Level>? level);

	void Leave(TRoot root, Handle<Context> context);
}

/// <summary>
/// GetFrame returns by ref, so callers can read or change the node's stored frame in place without
/// copying it.
/// </summary>
public interface IExpressionNode<TRoot> : INodeAccessor where TRoot : IExpressionNode<TRoot>
{
	ref ResolvedRoot<TRoot> GetFrame();
}

/// <summary>
/// Mirrors IResultReader: this interface turns a visitor into an edge key handle, while the reader
/// turns a writer into an anchor handle.
/// </summary>
public interface IPlanResolver<TRoot>
{
	Handle<EdgeKey> Bind(IScopedVisitor<TRoot> visitor);
}

public interface INodeAccessor
{
	/// <summary>
	/// Returns by ref, so assigning through the result changes the slot stored in the node.
	/// </summary>
	ref Slot2 GetSlot();

	ScalarValue Evaluate(Cursor cursor);

	bool Accepts(Cursor cursor);
}
