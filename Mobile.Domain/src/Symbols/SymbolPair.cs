namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// A loaded symbol together with the model that is about to update it.
    /// </summary>
    public sealed class SymbolPair
    {
        public SymbolPair(ISymbol oldSymbol, ISymbol newSymbol)
        {
            OldSymbol = oldSymbol;
            NewSymbol = newSymbol;
        }

        public ISymbol OldSymbol { get; }

        public ISymbol NewSymbol { get; }
    }
}
