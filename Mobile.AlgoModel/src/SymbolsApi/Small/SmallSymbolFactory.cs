/*
 * Creates a new SmallSymbol for every call, with no caching. SmallSymbolStorage keys the result by
 * its Name.
 */
namespace Mobile.AlgoModel.SymbolsApi.Small
{
    /// <inheritdoc cref="ISmallSymbolFactory"/>
    public class SmallSymbolFactory : ISmallSymbolFactory
    {
        #region Implementation of ISmallSymbolFactory

        /// <inheritdoc />
        public ISmallSymbol Create(string symbolName)
        {
            return new SmallSymbol(symbolName);
        }

        #endregion
    }
}
