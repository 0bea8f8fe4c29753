/// <summary>
/// Groups, for one expression-node type, two lookup tables, an options document, a link set and two
/// public handles in one struct, all set together by a private constructor; the static class has no
/// members.
/// </summary>
public static class QueryExtensions
{
}

public struct ResolvedRoot<TRoot>
    where TRoot : IExpressionNode<TRoot>
{
    internal LookupTable<EdgeKey, IScopedVisitor<TRoot>> KeyIndex;
    internal LookupTable<Anchor, IScopedWriter<TRoot>> NameIndex;
    internal Document Options;
    internal LinkSet Ordering;

    public PortSetHandle<TRoot> Filter;
    public WireState<TRoot> Sort;

    /// <summary>
    /// Being private, only code inside the struct can build a value with all six fields set;
    /// elsewhere a value starts as default and its fields are assigned one by one.
    /// </summary>
    private ResolvedRoot(LookupTable<EdgeKey, IScopedVisitor<TRoot>> keyIndex,
        LookupTable<Anchor, IScopedWriter<TRoot>> nameIndex, in Document options,
        in LinkSet ordering, in PortSetHandle<TRoot> filter, in WireState<TRoot> sort)
    {
        KeyIndex = keyIndex;
        NameIndex = nameIndex;
        Options = options;
        Ordering = ordering;
        Filter = filter;
        Sort = sort;
    }
}
