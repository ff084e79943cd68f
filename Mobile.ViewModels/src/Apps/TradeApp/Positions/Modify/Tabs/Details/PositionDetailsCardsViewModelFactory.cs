/*
 * Builds the five view models that make up a position's details tab, one Create method per card.
 * The container supplies every service once; each call passes the subset a card needs together
 * with the position and returns a new card without keeping any reference, so the caller owns the
 * card and its disposal. Because the factory is a singleton, cards for different positions share
 * the same service instances, and a card gets a new dependency only by adding it here and to its
 * constructor call.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Deals;
using Mobile.Domain.Time;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.ValueSources.Orders;
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    /// <summary>
    /// Registered as a singleton under IPositionDetailsCardsViewModelFactory, so one instance and
    /// one set of injected services serve all positions.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IPositionDetailsCardsViewModelFactory))]
    public class PositionDetailsCardsViewModelFactory : IPositionDetailsCardsViewModelFactory
    {
        /// <summary>
        /// Passed unchanged as the second constructor argument of every unrealized card; no other
        /// card built here receives it.
        /// </summary>
        private const int CommissionMultiplier = 2;

        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IChannelFormatter _channelFormatter;
        private readonly IDepositAssetDigitsEagerValueSource _depositAssetDigitsEagerValueSource;
        private readonly IDepositAssetProvider _depositAssetProvider;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IOrderValuesFactory _orderValuesFactory;
        private readonly IPositionDetailsService _positionDetailsService;
        private readonly IPositionStatusLocalizationMapper _positionStatusLocalizationMapper;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly ITradeSideLocalizationService _tradeSideLocalizationService;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly IUserTimeService _userTimeService;

        /// <summary>
        /// Only stores the services; nothing is created or subscribed until a Create method runs.
        /// </summary>
        public PositionDetailsCardsViewModelFactory(IMoneyFormatter moneyFormatter,
                                                    IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
                                                    IDepositAssetProvider depositAssetProvider,
                                                    IBuildConfiguration buildConfiguration,
                                                    ITradingAccountInfoRepository tradingAccountInfoRepository,
                                                    IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
                                                    IOrderValuesFactory orderValuesFactory,
                                                    IChannelFormatter channelFormatter,
                                                    IUserTimeService userTimeService,
                                                    IPositionStatusLocalizationMapper positionStatusLocalizationMapper,
                                                    ITradeSideLocalizationService tradeSideLocalizationService,
                                                    IPositionDetailsService positionDetailsService,
                                                    IProfitCalculationService profitCalculationService)
        {
            _buildConfiguration = buildConfiguration;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _moneyFormatter = moneyFormatter;
            _depositAssetDigitsEagerValueSource = depositAssetDigitsEagerValueSource;
            _depositAssetProvider = depositAssetProvider;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _orderValuesFactory = orderValuesFactory;
            _channelFormatter = channelFormatter;
            _userTimeService = userTimeService;
            _positionStatusLocalizationMapper = positionStatusLocalizationMapper;
            _tradeSideLocalizationService = tradeSideLocalizationService;
            _positionDetailsService = positionDetailsService;
            _profitCalculationService = profitCalculationService;
        }

        /// <summary>
        /// Unlike the other cards, this one receives the profit calculation service and the
        /// multiplier; as with every card here, the position is the first argument.
        /// </summary>
        public IPositionDetailsUnrealizedPnLCardViewModel CreateUnrealizedCommissionsCard(IPosition position) =>
            new PositionDetailsUnrealizedPnLCardViewModel(position,
                                                          CommissionMultiplier,
                                                          _moneyFormatter,
                                                          _depositAssetDigitsEagerValueSource,
                                                          _depositAssetProvider,
                                                          _buildConfiguration,
                                                          _tradingAccountInfoRepository,
                                                          _brokerSpecificStringsProvider,
                                                          _profitCalculationService);

        /// <summary>
        /// Needs only order value construction and broker-specific strings, so it receives neither
        /// the money formatter nor account information.
        /// </summary>
        public IPositionDetailsProtectionsCardViewModel CreateProtectionsCard(IPosition position) =>
            new PositionDetailsProtectionsCardViewModel(position, _orderValuesFactory, _brokerSpecificStringsProvider);

        /// <summary>
        /// This card subscribes to the position, the deposit asset provider and the user time
        /// service when constructed, so the caller must Dispose it to detach those handlers.
        /// </summary>
        public IPositionDetailsInfoCardViewModel CreateInfoCard(IPosition position) =>
            new PositionDetailsInfoCardViewModel(position,
                                                 _userTimeService,
                                                 _tradingAccountInfoRepository,
                                                 _depositAssetProvider,
                                                 _positionStatusLocalizationMapper,
                                                 _tradeSideLocalizationService,
                                                 _brokerSpecificStringsProvider);

        /// <summary>
        /// The build configuration is read once inside the card to set IsChannelVisible; the card
        /// also hooks the position's Updated event and must be disposed.
        /// </summary>
        public IPositionDetailsAdditionalInfoCardViewModel CreateAdditionalInfoCard(IPosition position) =>
            new PositionDetailsAdditionalInfoCardViewModel(position,
                                                           _channelFormatter,
                                                           _buildConfiguration);

        /// <summary>
        /// Gets the position details service rather than the profit calculation service used by the
        /// unrealized card, along with the same money formatter and deposit asset sources.
        /// </summary>
        public IPositionDetailsProfitCardViewModel CreateProfitCard(IPosition position) =>
            new PositionDetailsProfitCardViewModel(position,
                                                   _positionDetailsService,
                                                   _moneyFormatter,
                                                   _depositAssetDigitsEagerValueSource,
                                                   _buildConfiguration,
                                                   _tradingAccountInfoRepository,
                                                   _brokerSpecificStringsProvider,
                                                   _depositAssetProvider);
    }
}
