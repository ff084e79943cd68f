namespace Mobile.Domain.Symbols.SymbolStatus
{
    public interface ISymbolStatus
    {
        SymbolState SymbolState { get; }
    }
}
