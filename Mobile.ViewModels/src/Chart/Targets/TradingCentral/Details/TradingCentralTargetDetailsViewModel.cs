/*
 * Builds the detail screen state for one TradingCentral target. The constructor copies the
 * target's story text, sets up two calculated display strings and creates an image view model when
 * there is an image URL. Only when a symbol context is supplied does it also create a trading data
 * provider and an activated trade view model fed by it. The publish time string stays null until
 * the user time provider is ready, and the provider's IsReadyChanged event refreshes that field.
 * The screen reports itself opened on construction and closed in Dispose, which also unsubscribes
 * and disposes everything the constructor created.
 */
using Core.Container;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Application;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Details
{
    public class TradingCentralTargetDetailsViewModel : ViewModel, ITradingCentralTargetDetailsViewModel
    {
        private readonly IOpenedFromFullScreenChartScreensService _openedFromFullScreenChartScreensService;
        private readonly ISymbol _symbolModel;
        private readonly ICalculatedField<string> _symbolNameAndTargetPrice;
        private readonly ITargetTradingDataProvider? _targetTradingDataProvider;
        private readonly ITradingCentralTarget _tradingCentralTarget;
        private readonly ICalculatedField<string> _userDateTimeString;
        private readonly IUserTimeStringWithOffsetProvider _userTimeStringWithOffsetProvider;

        public TradingCentralTargetDetailsViewModel(ISymbolContext? symbolContext,
                                                    ITargetContext<ITradingCentralTarget> targetContext,
                                                    IFactory<string, IImageViewModel> imageViewModelFactory,
                                                    ITargetTradeViewModelFactory targetTradeViewModelFactory,
                                                    IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider,
                                                    IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
                                                    ITradingCentralTargetTradingDataProviderFactory targetTradingDataProviderFactory)
        {
            // Null when no symbol context is given; CalculatedSymbolNameAndTargetPrice then falls
            // back to plain decimal text instead of the symbol's digit formatting.
            _symbolModel = symbolContext?.Value;
            _tradingCentralTarget = targetContext.Target;
            _userTimeStringWithOffsetProvider = userTimeStringWithOffsetProvider;
            _openedFromFullScreenChartScreensService = openedFromFullScreenChartScreensService;
            Title = string.Format(MobileStrings.TwoStringsDividedByDash, "Target", _tradingCentralTarget.SymbolAlias);
            TargetTitle = _tradingCentralTarget.Story?.Title;
            Summary = _tradingCentralTarget.Story?.Summary;
            Details = _tradingCentralTarget.Story?.DetailsSeparatedByBlankLines;

            // The delegates supply the values. Only the time field has a refresh path in this
            // class, through RefreshUserDateTimeString.
            _symbolNameAndTargetPrice = CalculatedFields.CreateCalculatedField(this, nameof(SymbolNameAndTargetPrice), CalculatedSymbolNameAndTargetPrice);
            _userDateTimeString = CalculatedFields.CreateCalculatedField(this, nameof(UserDateTimeString), CalculatedUserDateTimeString);

            // An image view model exists only for a non-empty URL, so ImageViewModel otherwise
            // stays null and Dispose skips it.
            if (_tradingCentralTarget.ImageUrl.HasChars())
            {
                ImageViewModel = imageViewModelFactory.Create(_tradingCentralTarget.ImageUrl);
            }

            // Trading needs a symbol. Without one, both the data provider and TradeViewModel stay
            // null.
            if (symbolContext != null)
            {
                _targetTradingDataProvider = targetTradingDataProviderFactory.Create(targetContext);
                // The provider passed here is the same one disposed in Dispose. The trade view
                // model is created in tap-to-trade mode with confirmation and is activated
                // immediately.
                TradeViewModel = targetTradeViewModelFactory.Create(symbolContext, _targetTradingDataProvider, null, TapTradeMode.WithConfirmation, "targetDetails", MobileStrings.TradingCentral);
                TradeViewModel.Activate();
            }

            // This must be undone in Dispose; otherwise the provider's event keeps this view model
            // reachable through the handler.
            _userTimeStringWithOffsetProvider.IsReadyChanged += RefreshUserDateTimeString;
            _openedFromFullScreenChartScreensService.NotifyScreenOpened(this);
        }

        public string SymbolNameAndTargetPrice => _symbolNameAndTargetPrice.Value;

        public string UserDateTimeString => _userDateTimeString.Value;

        public string? TargetTitle { get; }

        public IImageViewModel? ImageViewModel { get; }

        public string? Summary { get; }

        public string? Details { get; }

        public ITargetTradeViewModel? TradeViewModel { get; }
        public string Disclaimer => MobileStrings.TradingCentralDisclaimer;

        public string AnalyticScreenId => "TargetDetails";

        public string Title { get; }
        
        private string? CalculatedSymbolNameAndTargetPrice()
        {
            // A target without a price yields null rather than a half-filled string.
            if (_tradingCentralTarget.TargetPrice == null)
            {
                return null;
            }
            // With a symbol, the price uses the symbol's digit formatting. Without one,
            // decimal.ToString keeps the stored scale, so 1.20000m prints as 1.20000.
            var formattedTargetPrice = _symbolModel != null ? _symbolModel.DigitsInfo.FormatPrice(_tradingCentralTarget.TargetPrice.Value) : _tradingCentralTarget.TargetPrice.Value.ToString();
            return string.Format(MobileStrings.TwoStringsDividedByDash, _tradingCentralTarget.SymbolAlias, formattedTargetPrice);
        }

        private string? CalculatedUserDateTimeString()
        {
            // Until the provider is ready the string is null. The IsReadyChanged subscription
            // recomputes it when readiness changes.
            if (!_userTimeStringWithOffsetProvider.IsReady)
            {
                return null;
            }

            // The UTC publish time is passed as is, and any conversion is left to the provider.
            // The pattern is day first, 24-hour, to the minute.
            return _userTimeStringWithOffsetProvider.Get(_tradingCentralTarget.UtcPublishTime, "dd/MM/yyyy HH:mm");
        }

        private void RefreshUserDateTimeString() => _userDateTimeString.Refresh();

        /// <summary>
        /// Reverses the constructor: it removes the handler, reports the screen closed, then
        /// disposes the owned provider, image and trade view models, skipping each one that was
        /// never created.
        /// </summary>
        public void Dispose()
        {
            _userTimeStringWithOffsetProvider.IsReadyChanged -= RefreshUserDateTimeString;
            _openedFromFullScreenChartScreensService.NotifyScreenClosed(this);
            _targetTradingDataProvider?.Dispose();
            ImageViewModel?.Dispose();
            TradeViewModel?.Dispose();
        }
    }
}
