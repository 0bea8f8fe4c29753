/// <summary>
/// Declares two abstract bases and the generic Handle struct, along with classes and structs that
/// have no members. In the shown code, some of these empty types serve only as Handle type
/// arguments, so handles to different kinds of item have different, non-interchangeable types.
/// </summary>
public abstract class ExpressionBase
{
	public abstract string Describe();
}

public abstract class DescriptorBase
{
}

/// <summary>
/// Names one item by its number, so that two handles can be told apart.
/// </summary>
public struct Handle<T>
{
	/// <summary>
	/// A default-constructed Handle has Id 0.
	/// </summary>
	public readonly int Id;

	public Handle(int id)
	{
		Id = id;
	}
}

public sealed class Context
{
}

public sealed class Parent
{
}

public sealed class ChildKey
{
}

public sealed class Anchor
{
}

public sealed class Label
{
}

public sealed class EdgeKey
{
}

public sealed class Segment
{
	public sealed class Level
	{
	}
}

public sealed class Edge
{
	/// <summary>
	/// Unlike the outer empty classes, this nested class is not sealed, so it can be subclassed.
	/// </summary>
	public class Payload
	{
	}
}

public struct Frame
{
}

public struct Cursor
{
}

public struct ScalarValue
{
}

public struct Slot2
{
}

public struct Edge2<T>
{
}

public struct Binding<TKey, TValue>
{
}

public sealed class LookupTable<TKey, TValue>
{
}

public struct Document
{
}

public struct LinkSet
{
}

public struct PortSetHandle<TRoot>
{
}

public struct WireState<TRoot>
{
}
