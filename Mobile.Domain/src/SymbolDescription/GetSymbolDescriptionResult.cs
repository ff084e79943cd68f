namespace Mobile.Domain.SymbolDescription
{
    /// <summary>SymbolDescription is null when the symbol has none.</summary>
    public sealed class GetSymbolDescriptionResult
    {
        public GetSymbolDescriptionResult(ISymbolDescription symbolDescription)
        {
            SymbolDescription = symbolDescription;
        }

        public ISymbolDescription SymbolDescription { get; }
    }
}
