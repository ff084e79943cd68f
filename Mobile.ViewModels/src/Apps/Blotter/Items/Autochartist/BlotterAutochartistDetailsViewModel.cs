/*
 * Feed version of the Autochartist details page that adds no behaviour of its own. It passes every
 * argument unchanged to the shared details view model and exposes the result under the feed's own
 * interface, so the feed's details factory can return it.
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
    public class BlotterAutochartistDetailsViewModel : AutochartistDetailsViewModel, IBlotterAutochartistDetailsViewModel
    {
        /// <summary>
        /// The feed card passes as methodName the same tag it gives its trade panel.
        /// </summary>
        public BlotterAutochartistDetailsViewModel(IAutochartist autochartist, string symbolName, string methodName,
            IFactory<IAutochartist, ISymbolContext, IExtendedAutochartistViewModel> autochartistViewModelFactory,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope,
            ISymbolContextWatcherFactory symbolContextWatcherFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory, ITradeViewModelFactory tradeViewModelFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(autochartist, symbolName, methodName, autochartistViewModelFactory, symbolContextFactoryWithoutLifetimeScope,
                symbolContextWatcherFactory, mobileRelayCommandFactory, tradeViewModelFactory, privateCancellationTokenFactory)
        {
        }
    }
}
