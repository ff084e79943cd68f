/*
 * Creates target details view models for the feed. The six services are injected once and held in
 * readonly fields. Each Create call passes them, together with the symbol and target contexts it
 * receives, into a new BlotterTargetDetailsViewModel. The factory keeps no reference to what it
 * returns, so the caller holds each instance and is the only one that can dispose it.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Application;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public class BlotterTargetDetailsViewModelFactory : IBlotterTargetDetailsViewModelFactory
    {
        private readonly IFactory<string, IImageViewModel> _imageViewModelFactory;
        private readonly ITargetTradeViewModelFactory _targetTradeViewModelFactory;
        private readonly IUserTimeStringWithOffsetProvider _userTimeStringWithOffsetProvider;
        /// <summary>
        /// One provider instance is handed to every details view model this factory creates, so
        /// they all share the same toolbar items.
        /// </summary>
        private readonly IBlotterTargetToolbarItemsProvider _toolbarItemsProvider;
        private readonly IOpenedFromFullScreenChartScreensService _openedFromFullScreenChartScreensService;
        private readonly ITradingCentralTargetTradingDataProviderFactory _targetTradingDataProviderFactory;

        public BlotterTargetDetailsViewModelFactory(IFactory<string, IImageViewModel> imageViewModelFactory,
            ITargetTradeViewModelFactory targetTradeViewModelFactory, IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider,
            IBlotterTargetToolbarItemsProvider toolbarItemsProvider, IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
            ITradingCentralTargetTradingDataProviderFactory targetTradingDataProviderFactory)
        {
            _imageViewModelFactory = imageViewModelFactory;
            _targetTradeViewModelFactory = targetTradeViewModelFactory;
            _userTimeStringWithOffsetProvider = userTimeStringWithOffsetProvider;
            _toolbarItemsProvider = toolbarItemsProvider;
            _openedFromFullScreenChartScreensService = openedFromFullScreenChartScreensService;
            _targetTradingDataProviderFactory = targetTradingDataProviderFactory;
        }

        /// <summary>
        /// Every call builds a new instance and nothing is cached, so two calls with the same
        /// contexts give two separate view models. Both contexts are passed through unchanged and
        /// without checks.
        /// </summary>
        public IBlotterTargetDetailsViewModel Create(ISymbolContext symbolContext, ITargetContext<ITradingCentralTarget> targetContext)
        {
            return new BlotterTargetDetailsViewModel(symbolContext, targetContext, _imageViewModelFactory, _targetTradeViewModelFactory,
                _userTimeStringWithOffsetProvider, _toolbarItemsProvider, _openedFromFullScreenChartScreensService, _targetTradingDataProviderFactory);
        }
    }
}
