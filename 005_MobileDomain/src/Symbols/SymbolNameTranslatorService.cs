namespace Mobile.Domain.Symbols
{
    public class SymbolNameTranslatorService : ISymbolNameTranslatorService
    {
    }
}
