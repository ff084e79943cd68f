/*
 * Gives an indicator access to symbols by name. It owns a storage created here, plus info and
 * subscription controllers from the factory that both operate on that storage. The base symbol is
 * registered and loaded during construction. Dispose disposes both controllers.
 */
using Mobile.Indicators.SymbolsAPI;

namespace Mobile.AlgoModel.SymbolsApi.Small
{
    /// <inheritdoc cref="ISmallSymbolsProvider"/>
    public class SmallSymbolsProvider : ISmallSymbolsProvider
    {
        private readonly ISmallSymbolInfoController _smallSymbolInfoController;
        private readonly ISmallSymbolStorage _smallSymbolStorage;
        private readonly ISmallSymbolSubscriptionController _smallSymbolSubscriptionController;

        public SmallSymbolsProvider(
            string baseSymbolName, ISmallSymbolControllerFactory symbolControllerFactory,
            ISmallSymbolFactory symbolFactory)
        {
            _smallSymbolStorage = new SmallSymbolStorage(symbolFactory);
            _smallSymbolSubscriptionController = symbolControllerFactory.CreateSubscriptionController(_smallSymbolStorage);
            _smallSymbolInfoController = symbolControllerFactory.CreateInfoController(_smallSymbolStorage);

            LoadBaseSymbol(baseSymbolName);
        }

        #region Implementation of ISmallSymbolsProvider

        /// <inheritdoc />
        public SymbolInfo GetSymbol(string symbolName)
        {
            // Throws when the name has not been registered. Only names loaded through
            // LoadBaseSymbol are present.
            return _smallSymbolStorage.GetByName(symbolName);
        }

        /// <inheritdoc />
        public ISmallSymbol LoadBaseSymbol(string symbolName)
        {
            // The symbol is registered before Load is called, because Load drops names that are
            // not registered. An existing entry is reused, so calling this twice with one name
            // does not throw.
            var smallSymbol = _smallSymbolStorage.FindByName(symbolName) ?? _smallSymbolStorage.Register(symbolName);
            _smallSymbolInfoController.Load(symbolName);
            // Subscribe skips a symbol whose Info is still null, so this only sends a request if
            // the info is already present.
            _smallSymbolSubscriptionController.Subscribe(smallSymbol);
            return smallSymbol;
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            _smallSymbolSubscriptionController.Dispose();
            _smallSymbolInfoController.Dispose();
        }

        #endregion
    }
}
