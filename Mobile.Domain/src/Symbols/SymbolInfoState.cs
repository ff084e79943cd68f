namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// One subscribed symbol in a troubleshooting report.
    /// </summary>
    public sealed class SymbolInfoState
    {
        public SymbolInfoState(long symbolId, string symbolName)
        {
            SymbolId = symbolId;
            SymbolName = symbolName;
        }

        public long SymbolId { get; }

        public string SymbolName { get; }
    }
}
