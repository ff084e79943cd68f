/*
 * Prepares the closing card of a deal's details: formatted net profit, fees, pips, closing
 * direction, duration, volume and a share deeplink, plus a chart view model made for the same deal
 * and offsets. Several values need the deposit asset, so they are filled only once the deposit
 * asset provider is ready; if it is not ready at construction, the card subscribes to its Ready
 * event and fills them then. Since the formatted properties are plain auto-properties, one
 * RaiseAllPropertiesChanged call after filling announces them all. InitializeAsync only loads the
 * chart, and Dispose detaches the Ready handler and disposes the chart.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Deals;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Volume;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.AssetClass;
using System;
using System.Linq;
using System.Threading.Tasks;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Localization;
using Core.Container;
using Core.Tools.Extensions;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Deeplink;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    public sealed class DealDetailsClosingDealMapCardViewModel : ViewModel, IDealDetailsClosingDealMapCardViewModel, IViewModel, System.ComponentModel.INotifyPropertyChanged, System.IDisposable
    {
        private static readonly ILogger _logger;
        private readonly IAssetClassSettingsService _assetClassSettingsService;

        private readonly IClosingDealDurationDisplayStringCalculator _closingDealDurationDisplayStringCalculator;

        private readonly IDeal _deal;

        private readonly IDealDetailsVolumeCardTitlesProvider _dealDetailsVolumeCardTitlesProvider;

        private readonly IDepositAssetProvider _depositAssetProvider;

        private readonly IMoneyFormatter _moneyFormatter;

        private readonly IClosingDealOffset[] _offsets;

        private readonly IPipsCalculationService _pipsCalculationService;

        private readonly IPipsFormatService _pipsFormatService;

        private readonly Mobile.ViewModels.Services.Deeplink.IShareDeeplinkCreator _shareDeeplinkCreator;

        private readonly IDealSizeFormatService _sizeFormatter;

        private readonly ITradeSideLocalizationService _tradeSideLocalizationService;

        /// <summary>
        /// Formatted values stay as empty strings, and the two sign flags stay true, until
        /// TryToInitializeProperties gets past its readiness check.
        /// </summary>
        public string NetPnl { get; private set; } = string.Empty;

        public string NetPnlCurrency { get; private set; } = string.Empty;

        public string Pips { get; private set; } = string.Empty;

        public string Duration { get; private set; } = string.Empty;

        public string Fees { get; private set; } = string.Empty;

        public string FeesCurrency { get; private set; } = string.Empty;

        public string TradingDirection { get; private set; } = string.Empty;

        public string Volume { get; private set; } = string.Empty;

        public string VolumeUnit { get; private set; } = string.Empty;

        public string VolumeDisplayName { get; private set; } = string.Empty;

        public bool IsNetPnlPositive { get; private set; } = true;

        public bool IsPipsPositive { get; private set; } = true;

        /// <summary>
        /// Created by this card in the constructor and disposed by it in Dispose.
        /// </summary>
        public IClosingDealChartViewModel ChartViewModel { get; }

        public string SymbolName { get; }

        public string SymbolDescription { get; }

        /// <summary>
        /// Holds the inverted side of the deal, set together with TradingDirection.
        /// </summary>
        public TradeSide TradeSide { get; private set; }

        /// <summary>
        /// Unset until the deposit asset provider is ready and the properties are filled.
        /// </summary>
        public string DeeplinkToShare { get; private set; }

        public IBrokerTitleViewModel BrokerTitleViewModel { get; }

        /// <summary>
        /// The symbol texts, chart and broker title are set regardless of readiness; the remaining
        /// values wait for the deposit asset provider.
        /// </summary>
        public DealDetailsClosingDealMapCardViewModel(IDeal deal, IClosingDealOffset[] offsets, ISymbolNameTranslatorService symbolNameTranslatorService, ITradeSideLocalizationService tradeSideLocalizationService, IClosingDealChartViewModelFactory closingDealChartViewModelFactory, IClosingDealDurationDisplayStringCalculator closingDealDurationDisplayStringCalculator, IMoneyFormatter moneyFormatter, IFactory<IBrokerTitleViewModel> brokerTitleViewModelFactory, IPipsCalculationService pipsCalculationService, IPipsFormatService pipsFormatService, IAssetClassSettingsService assetClassSettingsService, IDealSizeFormatService sizeFormatter, IDealDetailsVolumeCardTitlesProvider dealDetailsVolumeCardTitlesProvider, IShareDeeplinkCreator shareDeeplinkCreator, IDepositAssetProvider depositAssetProvider)
        {
            _deal = deal;
            _offsets = offsets;
            _tradeSideLocalizationService = tradeSideLocalizationService;
            _closingDealDurationDisplayStringCalculator = closingDealDurationDisplayStringCalculator;
            _moneyFormatter = moneyFormatter;
            _pipsCalculationService = pipsCalculationService;
            _pipsFormatService = pipsFormatService;
            _assetClassSettingsService = assetClassSettingsService;
            _sizeFormatter = sizeFormatter;
            _dealDetailsVolumeCardTitlesProvider = dealDetailsVolumeCardTitlesProvider;
            _shareDeeplinkCreator = shareDeeplinkCreator;
            _depositAssetProvider = depositAssetProvider;
            SymbolName = symbolNameTranslatorService.Translate(deal.Symbol.Name, false);
            SymbolDescription = deal.Symbol.Description;
            ChartViewModel = closingDealChartViewModelFactory.Create(deal, offsets);
            BrokerTitleViewModel = brokerTitleViewModelFactory.Create();
            // The handler is attached only when the provider is not ready yet;
            // TryToInitializeProperties is still called afterwards and returns early in that case.
            if (!depositAssetProvider.IsReady)
            {
                _depositAssetProvider.Ready += OnDepositAssetProviderOrShareDeeplinkCreatorBecomesReady;
            }
            TryToInitializeProperties();
        }

        public Task InitializeAsync(IPublicCancellationToken token)
        {
            return ChartViewModel.InitializeAsync(token);
        }

        /// <summary>
        /// Fills every formatted value in one pass and then notifies bindings once; if the provider
        /// is not ready, nothing changes and the Ready handler tries again later.
        /// </summary>
        private void TryToInitializeProperties()
        {
            if (_depositAssetProvider.IsNotReady())
            {
                _logger.Info("Deposit asset provider or share deeplink creator is not ready");
                return;
            }
            InitNetPnl();
            InitFees();
            InitPips();
            InitTradeSide();
            InitDuration();
            InitVolume();
            InitDeepLink();
            // Needed because the setters above raise no notification of their own.
            RaiseAllPropertiesChanged();
        }

        private void InitNetPnl()
        {
            // Net profit is formatted with the deposit asset's digit count; zero is treated as
            // positive.
            NetPnl = _moneyFormatter.FormatWithPrecision(_deal.NetProfit, _depositAssetProvider.DepositAsset.Info.Digits);
            NetPnlCurrency = _depositAssetProvider.DepositAsset.DisplayName;
            IsNetPnlPositive = _deal.NetProfit >= 0m;
        }

        private void InitFees()
        {
            // Fees add the broker, partner and copy-trading commissions and the swap, for example
            // 1.20 + 0.30 + 0 + 0.50 = 2.00, formatted with the deposit asset's digits.
            decimal fees = _deal.Commissions.BrokerCommission + _deal.Commissions.PartnerCommission + _deal.Commissions.CopyTradingCommission + _deal.Swap;
            Fees = _moneyFormatter.FormatWithPrecision(fees, _depositAssetProvider.DepositAsset.Info.Digits);
            FeesCurrency = _depositAssetProvider.DepositAsset.DisplayName;
        }

        /// <summary>
        /// Pips measure the move between the first offset's execution price and this deal's
        /// execution price, with the sign of the difference depending on the deal's side.
        /// </summary>
        private void InitPips()
        {
            if (_deal.ExecutionPrice.HasValue)
            {
                decimal priceDifference;
                if (_offsets.Any())
                {
                    // For a Buy deal the difference is offset price minus deal price, for example
                    // 1.1050 - 1.1000 = 0.0050, which is positive; a Sell deal uses deal price
                    // minus offset price.
                    if (_deal.TradeSide == TradeSide.Buy)
                    {
                        priceDifference = _offsets.First().ExecutionPrice - _deal.ExecutionPrice.Value.Value;
                    }
                    else
                    {
                        priceDifference = _deal.ExecutionPrice.Value.Value - _offsets.First().ExecutionPrice;
                    }
                }
                else
                {
                    // Without offsets the difference is 0, so the pips are 0 and IsPipsPositive is
                    // true.
                    priceDifference = 0m;
                    _logger.DevError($"CTXM-10475 No offsets for deal {_deal.Id}. Where are they? Is this deal a closed deal?");
                }
                decimal pips = _pipsCalculationService.CalculatePipsFromPrice(priceDifference, _deal.Symbol.DigitsInfo.PipSize);
                IsPipsPositive = pips >= 0m;
                Pips = _pipsFormatService.FormatPipsWithoutTitle(_deal.Symbol.DigitsInfo, pips);
            }
            else
            {
                // Without an execution price a dash is shown and IsPipsPositive keeps its previous
                // value.
                Pips = "—";
            }
        }

        private void InitTradeSide()
        {
            // The direction shown is the opposite of the deal's own side.
            TradeSide = _deal.TradeSide.Invert();
            TradingDirection = _tradeSideLocalizationService.ToLocalizedString(TradeSide);
        }

        private void InitDuration()
        {
            // Duration is execution time minus position open time, turned into display text by the
            // calculator.
            Duration = _closingDealDurationDisplayStringCalculator.Calculate(_deal.ExecutionTimeUtc - _deal.PositionOpenTime.NotNull());
        }

        private void InitVolume()
        {
            // Number and unit are formatted separately from the closed size; the title depends on
            // the trading mode of the symbol's asset class.
            Volume = _sizeFormatter.FormatSizeWithoutUnit(_deal.ClosedSize, _deal.Symbol);
            VolumeUnit = _sizeFormatter.FormatSizeUnit(_deal.ClosedSize, _deal.Symbol);
            AssetClassTradingMode tradingMode = _assetClassSettingsService.GetSettings(_deal.Symbol.AssetClass).TradingMode;
            VolumeDisplayName = _dealDetailsVolumeCardTitlesProvider.GetClosingSizeTitle(tradingMode);
        }

        private void InitDeepLink()
        {
            _logger.Info($"Creating share deeplink for deal {_deal.Id}.");
            DeeplinkToShare = _shareDeeplinkCreator.CreateAbsoluteWithInviter(string.Empty);
        }

        /// <summary>
        /// If the provider still reports not ready, the handler stays attached so a later Ready
        /// event tries again; otherwise it detaches first so the fill runs only once.
        /// </summary>
        private void OnDepositAssetProviderOrShareDeeplinkCreatorBecomesReady()
        {
            if (!_depositAssetProvider.IsReady)
            {
                return;
            }
            _depositAssetProvider.Ready -= OnDepositAssetProviderOrShareDeeplinkCreatorBecomesReady;
            TryToInitializeProperties();
        }

        public void Dispose()
        {
            // Detaches the Ready handler in case the provider never became ready, then disposes
            // the chart this card created.
            _depositAssetProvider.Ready -= OnDepositAssetProviderOrShareDeeplinkCreatorBecomesReady;
            ChartViewModel.Dispose();
        }

        static DealDetailsClosingDealMapCardViewModel()
        {
            _logger = LoggerFactory.GetClassLogger("DealDetailsClosingDealMapCardViewModel");
        }
    }
}
