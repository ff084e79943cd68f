/*
 * Creates a small symbol object for a given symbol name.
 */
namespace Mobile.AlgoModel.SymbolsApi.Small
{
    public interface ISmallSymbolFactory
    {
        ISmallSymbol Create(string symbolName);
    }
}
