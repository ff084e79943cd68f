namespace Core.Protobuf.Server.Interfaces
{
    /// <summary>
    /// The sorting keys of a symbol message.
    /// </summary>
    public interface IProtoSymbol
    {
        long SymbolCategoryId { get; }
        long SortingNumber { get; }
    }
}
