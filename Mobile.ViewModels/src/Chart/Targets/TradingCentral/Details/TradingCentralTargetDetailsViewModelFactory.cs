/*
 * Exported factory that holds the services the details view model needs. On each Create call it
 * passes them, together with the per-call symbol and target contexts, to a new
 * TradingCentralTargetDetailsViewModel. Nothing is cached, so every call yields a separate screen
 * that registers itself with the opened-screens service and must be disposed by whoever called
 * Create.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Application;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Details
{
    /// <summary>
    /// Registered under its interface, so consumers resolve it through
    /// ITradingCentralTargetDetailsViewModelFactory rather than through this class.
    /// </summary>
    [Export(typeof(ITradingCentralTargetDetailsViewModelFactory))]
    public class TradingCentralTargetDetailsViewModelFactory : ITradingCentralTargetDetailsViewModelFactory
    {
        private readonly IFactory<string, IImageViewModel> _imageViewModelFactory;
        private readonly IOpenedFromFullScreenChartScreensService _openedFromFullScreenChartScreensService;
        private readonly ITargetTradeViewModelFactory _targetTradeViewModelFactory;
        private readonly ITradingCentralTargetTradingDataProviderFactory _targetTradingDataProviderFactory;
        private readonly IUserTimeStringWithOffsetProvider _userTimeStringWithOffsetProvider;

        public TradingCentralTargetDetailsViewModelFactory(IFactory<string, IImageViewModel> imageViewModelFactory,
                                                           ITargetTradeViewModelFactory targetTradeViewModelFactory,
                                                           IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider,
                                                           IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
                                                           ITradingCentralTargetTradingDataProviderFactory targetTradingDataProviderFactory)
        {
            _imageViewModelFactory = imageViewModelFactory;
            _targetTradeViewModelFactory = targetTradeViewModelFactory;
            _userTimeStringWithOffsetProvider = userTimeStringWithOffsetProvider;
            _openedFromFullScreenChartScreensService = openedFromFullScreenChartScreensService;
            _targetTradingDataProviderFactory = targetTradingDataProviderFactory;
        }

        /// <summary>
        /// symbolContext may be null. In that case the created view model has no trade view model
        /// or data provider and formats the target price without symbol digits. The argument order
        /// must match the view model's constructor exactly, because both factories and both
        /// services sit in fixed positions there.
        /// </summary>
        public ITradingCentralTargetDetailsViewModel Create(ISymbolContext? symbolContext, ITargetContext<ITradingCentralTarget> targetContext)
        {
            return new TradingCentralTargetDetailsViewModel(symbolContext, targetContext, _imageViewModelFactory, _targetTradeViewModelFactory, _userTimeStringWithOffsetProvider, _openedFromFullScreenChartScreensService, _targetTradingDataProviderFactory);
        }
    }
}
