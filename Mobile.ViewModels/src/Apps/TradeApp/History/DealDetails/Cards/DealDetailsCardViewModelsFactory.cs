/*
 * Builds the view models for the cards of a deal-details screen, with one Create method per card
 * type and eight in all. The caller passes the deal to every method, and also the deal's offsets
 * for the price, info and closing-deal cards, so those offsets must be obtained before those three
 * are called. The factory forwards its own service instances, so all cards it builds share the
 * same formatter, visibility provider and translator objects. Each card does its work in its own
 * constructor. The volume card, for example, reads the asset-class trading mode and formats every
 * size and volume at once, so a card's strings reflect the deal as it was when Create ran.
 */
using Mobile.ViewModels.TradeWatch.Deals;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Assets;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Deals;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.User;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Price;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Symbol;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Time;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Total;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Volume;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.DealDetails;
using Mobile.ViewModels.DealDetails.Info;
using Mobile.ViewModels.DealDetails.Price;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Mobile.ViewModels.DealDetails.Symbol;
using Mobile.ViewModels.DealDetails.Time;
using Mobile.ViewModels.DealDetails.Volume;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.AssetClass;
using Mobile.ViewModels.Services.Deeplink;
using Mobile.ViewModels.Services.UserTimeOffset;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards
{
    /// <summary>
    /// Stateless factory for the deal-details cards. It only holds shared services and passes each
    /// card the ones it needs. Every Create call builds a new card from the given deal, and nothing
    /// is cached between calls.
    /// </summary>
    [Export(typeof(IDealDetailsCardViewModelsFactory))]
    public class DealDetailsCardViewModelsFactory : IDealDetailsCardViewModelsFactory
    {
        /// <summary>
        /// Handed to the volume and closing cards. The volume card uses it to read the trading mode
        /// for the symbol's asset class.
        /// </summary>
        private readonly IAssetClassSettingsService _assetClassSettingsService;
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        /// <summary>
        /// A parameterless factory passed on rather than called here, so any broker title view
        /// model is built inside the closing card.
        /// </summary>
        private readonly IFactory<IBrokerTitleViewModel> _brokerTitleViewModelFactory;
        private readonly IBuySellVolumesCalculator _buySellVolumesCalculator;
        private readonly IChannelFormatter _channelFormatter;
        private readonly IClosingDealChartViewModelFactory _closingDealChartViewModelFactory;
        private readonly IClosingDealDurationDisplayStringCalculator _closingDealDurationDisplayStringCalculator;
        /// <summary>
        /// Only the results card receives this rate provider.
        /// </summary>
        private readonly IDealDepositToUsdRateProvider _dealDepositToUsdRateProvider;
        private readonly IDealOffsetCollectionViewModelFactory _dealOffsetCollectionViewModelFactory;
        /// <summary>
        /// Formats sizes against the symbol. The volume card hands it a null size whenever the
        /// deal's opening size is zero.
        /// </summary>
        private readonly IDealSizeFormatService _dealSizeFormatService;
        /// <summary>
        /// Reaches both the results card and the closing card, so both resolve the deposit asset
        /// through the same instance.
        /// </summary>
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IDepthSnapshotService _depthSnapshotService;
        /// <summary>
        /// Typed to build an IEntryPriceNotification from an IDealOffsets. It goes to the price
        /// card, which also receives the offsets, instead of being invoked here.
        /// </summary>
        private readonly IFactory<IDealOffsets, IEntryPriceNotification> _entryPriceNotificationFactory;
        /// <summary>
        /// The one visibility provider given to six of the eight cards (volume, price, info, time,
        /// results and total), so whatever it reports affects all of them alike.
        /// </summary>
        private readonly IDealDetailsFieldsVisibilityProvider _fieldsVisibilityProvider;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        /// <summary>
        /// Shared by the volume, closing and total cards. In the volume card it formats both the
        /// USD volumes and the buy and sell volumes, each with a prefix.
        /// </summary>
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IPipsFormatService _pipsFormatService;
        private readonly IPositionImpactLocalizationService _positionImpactLocalizationService;
        private readonly IDealDetailsResultsFormatterFactory _resultsFormatterFactory;
        private readonly IShareDeeplinkCreator _shareDeeplinkCreator;
        /// <summary>
        /// Shared by the symbol, closing and total cards, so instrument names match across those
        /// cards.
        /// </summary>
        private readonly ISymbolNameTranslatorService _symbolNameTranslatorService;
        private readonly ITradeSideLocalizationService _tradeSideLocalizationService;
        private readonly IUsdAssetProvider _usdAssetProvider;
        private readonly IUserOffsetPostfixService _userOffsetPostfixService;
        private readonly IUserTimeOffsetService _userTimeOffsetService;
        /// <summary>
        /// Supplies size titles per trading mode. It is used by the volume card and also by the
        /// closing card, so both take their size wording from one source.
        /// </summary>
        private readonly IDealDetailsVolumeCardTitlesProvider _volumeCardTitlesProvider;

        /// <summary>
        /// Parameters arrive in a different order from the field declarations, and each stored one
        /// is matched by name in the body. Adding a service means adding a parameter, a readonly
        /// field and an assignment.
        /// </summary>
        public DealDetailsCardViewModelsFactory(
            ITradeSideLocalizationService tradeSideLocalizationService,
            ISymbolNameTranslatorService symbolNameTranslatorService,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IAssetClassSettingsService assetClassSettingsService,
            IDealDetailsVolumeCardTitlesProvider volumeCardTitlesProvider,
            IMoneyFormatter moneyFormatter,
            IDealSizeFormatService dealSizeFormatService,
            IDealDetailsFieldsVisibilityProvider fieldsVisibilityProvider,
            IDepthSnapshotService depthSnapshotService,
            IBuySellVolumesCalculator buySellVolumesCalculator,
            IPositionImpactLocalizationService positionImpactLocalizationService,
            IChannelFormatter channelFormatter,
            IDealOffsetsRequester dealOffsetsRequester,
            IDealOffsetCollectionViewModelFactory dealOffsetCollectionViewModelFactory,
            IUserTimeOffsetService userTimeOffsetService,
            IUserOffsetPostfixService userOffsetPostfixService,
            IDepositAssetProvider depositAssetProvider,
            IDealDepositToUsdRateProvider dealDepositToUsdRateProvider,
            IUsdAssetProvider usdAssetProvider,
            IDealDetailsResultsFormatterFactory resultsFormatterFactory,
            IFactory<IUIThreadDataManager, IUIThreadDataManagerSynchronizationContainer> uiThreadDataManagerSynchronizationContainerFactory,
            IDataManagerChartSourceCommandFactory dataManagerChartSourceCommandFactory,
            IMainThreadDataManagerFactory mainThreadDataManagerFactory,
            IUIThreadDispatcher uiThreadDispatcher,
            IFactory<ISizeProvider> sizeProviderFactory,
            IUIThreadDataManagerFactory uiThreadDataManagerFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IClosingDealDurationDisplayStringCalculator closingDealDurationDisplayStringCalculator,
            IFactory<IDealOffsets, IEntryPriceNotification> entryPriceNotificationFactory,
            IFactory<IBrokerTitleViewModel> brokerTitleViewModelFactory,
            IClosingDealChartViewModelFactory closingDealChartViewModelFactory,
            IPipsCalculationService pipsCalculationService,
            IPipsFormatService pipsFormatService,
            IShareDeeplinkCreator shareDeeplinkCreator
        )
        {
            _tradeSideLocalizationService = tradeSideLocalizationService;
            _symbolNameTranslatorService = symbolNameTranslatorService;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _assetClassSettingsService = assetClassSettingsService;
            _volumeCardTitlesProvider = volumeCardTitlesProvider;
            _moneyFormatter = moneyFormatter;
            _dealSizeFormatService = dealSizeFormatService;
            _fieldsVisibilityProvider = fieldsVisibilityProvider;
            _depthSnapshotService = depthSnapshotService;
            _buySellVolumesCalculator = buySellVolumesCalculator;
            _positionImpactLocalizationService = positionImpactLocalizationService;
            _channelFormatter = channelFormatter;
            _dealOffsetCollectionViewModelFactory = dealOffsetCollectionViewModelFactory;
            _userTimeOffsetService = userTimeOffsetService;
            _userOffsetPostfixService = userOffsetPostfixService;
            _depositAssetProvider = depositAssetProvider;
            _dealDepositToUsdRateProvider = dealDepositToUsdRateProvider;
            _usdAssetProvider = usdAssetProvider;
            _resultsFormatterFactory = resultsFormatterFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _closingDealDurationDisplayStringCalculator = closingDealDurationDisplayStringCalculator;
            _entryPriceNotificationFactory = entryPriceNotificationFactory;
            _brokerTitleViewModelFactory = brokerTitleViewModelFactory;
            _closingDealChartViewModelFactory = closingDealChartViewModelFactory;
            _pipsCalculationService = pipsCalculationService;
            _pipsFormatService = pipsFormatService;
            _shareDeeplinkCreator = shareDeeplinkCreator;
        }

        /// <summary>
        /// The symbol card holds the translated instrument name, the description and the localized
        /// opening and closing directions. It needs no offsets.
        /// </summary>
        public IDealDetailsSymbolCardViewModel CreateSymbolCard(IDeal deal)
        {
            // The broker strings provider given here is the same instance later handed to the
            // results card.
            return new DealDetailsSymbolCardViewModel(deal, _symbolNameTranslatorService, _tradeSideLocalizationService,
                _brokerSpecificStringsProvider);
        }

        /// <summary>
        /// The volume card reads the asset-class trading mode of the deal's symbol. That mode
        /// decides whether the size titles use volume or quantity wording.
        /// </summary>
        public IDealDetailsVolumeCardViewModel CreateVolumeCard(IDeal deal)
        {
            // The card reads AreUsdVolumesVisible and AreClientBuySellFieldsVisible once while it
            // is constructed. A later visibility change therefore shows only on a card created by
            // a new call here.
            return new DealDetailsVolumeCardViewModel(deal, _assetClassSettingsService, _volumeCardTitlesProvider,
                _moneyFormatter, _dealSizeFormatService, _buySellVolumesCalculator, _fieldsVisibilityProvider);
        }

        /// <summary>
        /// The opposite entry and closing prices may be null. They are passed on unchanged, and the
        /// price card decides how a missing price is shown.
        /// </summary>
        public IDealDetailsPriceCardViewModel CreatePriceCard(IDeal deal, IDealOffsets dealOffsets,
            decimal? oppositeEntryPrice, decimal? oppositeClosingPrice)
        {
            // Both opposite prices have type decimal?, so swapping them here or at the caller
            // would still compile. The order is entry price first, then closing price.
            return new DealDetailsPriceCardViewModel(deal, dealOffsets, oppositeEntryPrice, oppositeClosingPrice,
                _depthSnapshotService, _fieldsVisibilityProvider, _mobileRelayCommandFactory,
                _entryPriceNotificationFactory);
        }

        /// <summary>
        /// The info and price cards both take the deal's offsets from the caller. This factory
        /// never requests offsets itself.
        /// </summary>
        public IDealDetailsInfoCardViewModel CreateInfoCard(IDeal deal, IDealOffsets dealOffsets)
        {
            // The info card gets a factory for the offset collection view model together with the
            // offsets, so it builds that collection itself from the same IDealOffsets the caller
            // gave.
            return new DealDetailsInfoCardViewModel(deal, dealOffsets, _positionImpactLocalizationService,
                _channelFormatter, _fieldsVisibilityProvider, _dealOffsetCollectionViewModelFactory);
        }

        /// <summary>
        /// The time card turns UTC deal times into the user's offset and then appends the offset
        /// postfix.
        /// </summary>
        public IDealDetailsTimeCardViewModel CreateTimeCard(IDeal deal)
        {
            // Needs no offsets, so unlike the price, info and closing cards it can be created
            // before the deal's offsets are available.
            return new DealDetailsTimeCardViewModel(deal, _fieldsVisibilityProvider, _userTimeOffsetService,
                _userOffsetPostfixService);
        }

        /// <summary>
        /// The results card gets the deposit-to-USD rate provider. That provider can return null,
        /// so the card must work without a rate.
        /// </summary>
        public IDealDetailsResultsAndFeeCardViewModel CreateResultsCard(IDeal deal)
        {
            // Gets the deposit asset provider, the USD asset provider and the rate provider
            // together. It receives a formatter factory rather than a formatter, so any results
            // formatter is created inside the card.
            return new DealDetailsResultsAndFeeCardViewModel(deal, _depositAssetProvider, _dealDepositToUsdRateProvider,
                _usdAssetProvider, _resultsFormatterFactory, _fieldsVisibilityProvider,
                _brokerSpecificStringsProvider);
        }

        /// <summary>
        /// The closing card receives the offsets already converted to a closing-deal offset array,
        /// not the IDealOffsets object. Any change to that conversion belongs here.
        /// </summary>
        public IDealDetailsClosingDealMapCardViewModel CreateClosingDealCard(IDeal deal, IDealOffsets dealOffsets)
        {
            // The conversion runs again on each call, and the resulting array goes only to this
            // card. This card takes the widest set of services, thirteen, several of them the same
            // instances given to the symbol, volume and total cards.
            return new DealDetailsClosingDealMapCardViewModel(deal, dealOffsets.IntoClosingDealOffsetArray(), _symbolNameTranslatorService,
                _tradeSideLocalizationService, _closingDealChartViewModelFactory,
                _closingDealDurationDisplayStringCalculator, _moneyFormatter, _brokerTitleViewModelFactory,
                _pipsCalculationService, _pipsFormatService, _assetClassSettingsService, _dealSizeFormatService,
                _volumeCardTitlesProvider, _shareDeeplinkCreator, _depositAssetProvider);
        }

        /// <summary>
        /// The total card sums up the filled volume, the filled quantity and the opening direction.
        /// It does not use the offsets.
        /// </summary>
        public IDealDetailsTotalCardViewModel CreateTotalCard(IDeal deal)
        {
            // Shares the translator and side localization instances with the symbol and closing
            // cards, so names and directions on those three cards come from the same services.
            return new DealDetailsTotalCardViewModel(deal, _moneyFormatter, _symbolNameTranslatorService,
                _tradeSideLocalizationService, _fieldsVisibilityProvider);
        }
    }
}
