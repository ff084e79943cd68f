/*
 * Single-instance factory that holds the services a details screen needs. On each Create it passes
 * them, together with the per-call autochartist, symbol name and method name, into a new
 * AutochartistDetailsViewModel. The new view model starts its own async initialization, so Create
 * returns at once without waiting for the symbol context.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols.Watcher;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
    /// <summary>
    /// Exported as one shared instance, so it keeps no per-screen state. Only the injected services
    /// are kept.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IAutochartistDetailsViewModelFactory))]
    public class AutochartistDetailsViewModelFactory : IAutochartistDetailsViewModelFactory
    {
        private readonly IFactory<IAutochartist, ISymbolContext, IExtendedAutochartistViewModel> _autochartistViewModelFactory;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactoryWithoutLifetimeScope;
        private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
        private readonly ITradeViewModelFactory _tradeViewModelFactory;

        public AutochartistDetailsViewModelFactory(IFactory<IAutochartist, ISymbolContext, IExtendedAutochartistViewModel> autochartistViewModelFactory,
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
        /// Each call builds a fresh view model that the caller owns and must dispose. methodName is
        /// passed on untouched to the trade view model factory.
        /// </summary>
        public IAutochartistDetailsViewModel Create(IAutochartist autochartist, string symbolName, string methodName)
        {
            return new AutochartistDetailsViewModel(autochartist, symbolName, methodName, _autochartistViewModelFactory, _symbolContextFactoryWithoutLifetimeScope,
                _symbolContextWatcherFactory, _mobileRelayCommandFactory, _tradeViewModelFactory, _privateCancellationTokenFactory);
        }
    }
}
