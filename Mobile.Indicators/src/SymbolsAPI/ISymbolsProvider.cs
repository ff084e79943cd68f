/*
 * Looks up a SymbolInfo by symbol name through its single method.
 */
namespace Mobile.Indicators.SymbolsAPI
{
    public interface ISymbolsProvider
    {
        SymbolInfo GetSymbol(string symbolName);
    }
}
