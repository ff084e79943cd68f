/*
 * Supplies the target details screen that is opened from a blotter card. All content and trading
 * behaviour come from the TradingCentralTargetDetailsViewModel base, which receives the symbol
 * context, target context and factories unchanged. The only addition is a toolbar item collection
 * read from an injected provider.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;
using Mobile.ViewModels.Services;
using System.Collections.Generic;
using Core.Container;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider;
using Mobile.ViewModels.Services.Application;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public sealed class BlotterTargetDetailsViewModel:
        TradingCentralTargetDetailsViewModel, IBlotterTargetDetailsViewModel
    {
        private readonly IBlotterTargetToolbarItemsProvider _toolbarItemsProvider;

        /// <summary>
        /// The symbol context may be null when the card that opened this screen had no symbol. It
        /// is forwarded to the base as given.
        /// </summary>
        public BlotterTargetDetailsViewModel(ISymbolContext symbolContext,
            ITargetContext<ITradingCentralTarget> targetContext,
            IFactory<string, IImageViewModel> imageViewModelFactory,
            ITargetTradeViewModelFactory targetTradeViewModelFactory,
            IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider,
            IBlotterTargetToolbarItemsProvider toolbarItemsProvider,
            IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
            ITradingCentralTargetTradingDataProviderFactory targetTradingDataProviderFactory):
            base(symbolContext,
                targetContext,
                imageViewModelFactory,
                targetTradeViewModelFactory,
                userTimeStringWithOffsetProvider,
                openedFromFullScreenChartScreensService,
                targetTradingDataProviderFactory)
        {
            _toolbarItemsProvider = toolbarItemsProvider;
        }

        public IReadOnlyCollection<IToolbarItemViewModel> ToolbarItems
        {
            // Reads the provider's collection on every access instead of caching it, so the screen
            // always shows whatever the provider currently exposes.
            get { return _toolbarItemsProvider.TabToolbarItemViewModelCollection; }
        }
    }
}
