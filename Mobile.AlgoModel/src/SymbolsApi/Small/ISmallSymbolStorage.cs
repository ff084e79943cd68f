/*
 * Stores small symbols by name, with two lookups, single or list registration, and an existence
 * check.
 */
namespace Mobile.AlgoModel.SymbolsApi.Small
{
    public interface ISmallSymbolStorage
    {
        ISmallSymbol GetByName(string symbolName);

        ISmallSymbol FindByName(string symbolName);

        ISmallSymbol Register(string symbolName);

        void RegisterList(string[] symbolNames);

        bool Exists(string symbolName);
    }
}
