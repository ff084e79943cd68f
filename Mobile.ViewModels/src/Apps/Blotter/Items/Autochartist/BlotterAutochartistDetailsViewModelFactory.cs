/*
 * Creates the feed's Autochartist details pages. The factory receives its services once, and each
 * Create call supplies the per-page values: the pattern, the symbol name and the method name.
 * Every call builds a new page from those shared services. AutochartistItemViewModel calls Create
 * from its details command and pushes the result onto navigation.
 */
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols.Watcher;

namespace Mobile.ViewModels.Apps.Blotter.Items.Autochartist
{
    /// <summary>
    /// A plain factory: the page needs runtime arguments as well as services, so it is constructed
    /// here with new.
    /// </summary>
    public class BlotterAutochartistDetailsViewModelFactory : IBlotterAutochartistDetailsViewModelFactory
    {
        private readonly IFactory<IAutochartist, ISymbolContext, IExtendedAutochartistViewModel> _autochartistViewModelFactory;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactoryWithoutLifetimeScope;
        private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
        private readonly ITradeViewModelFactory _tradeViewModelFactory;

        public BlotterAutochartistDetailsViewModelFactory(IFactory<IAutochartist, ISymbolContext, IExtendedAutochartistViewModel> autochartistViewModelFactory,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope, ISymbolContextWatcherFactory symbolContextWatcherFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory, ITradeViewModelFactory tradeViewModelFactory, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _autochartistViewModelFactory = autochartistViewModelFactory;
            _symbolContextFactoryWithoutLifetimeScope = symbolContextFactoryWithoutLifetimeScope;
            _symbolContextWatcherFactory = symbolContextWatcherFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _tradeViewModelFactory = tradeViewModelFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        /// <summary>
        /// Returns a new page on every call and caches nothing. The feed card passes the symbol
        /// name and the tag it also gives its trade panel.
        /// </summary>
        public IBlotterAutochartistDetailsViewModel Create(IAutochartist autochartist, string symbolName, string methodName)
        {
            return new BlotterAutochartistDetailsViewModel(autochartist, symbolName, methodName, _autochartistViewModelFactory, _symbolContextFactoryWithoutLifetimeScope,
                _symbolContextWatcherFactory, _mobileRelayCommandFactory, _tradeViewModelFactory, _privateCancellationTokenFactory);
        }
    }
}
