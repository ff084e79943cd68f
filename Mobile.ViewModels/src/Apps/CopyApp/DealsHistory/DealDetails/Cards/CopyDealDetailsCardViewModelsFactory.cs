/*
 * Builds the six card view models that make up a copy deal details page, a new instance per call,
 * each from an ICopyDeal plus the services that card needs. The factory is a single container
 * instance, so every card it creates shares the services it keeps. The fields visibility provider,
 * for instance, feeds the info, time and results cards. CopyDealDetailsPageViewModel calls each
 * Create method once while initializing, after it has checked that the deal and currency info are
 * not null, so these methods do no null checks of their own.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Deals;
using Mobile.Domain.Symbols;
using Mobile.Domain.User;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.Info;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.Price;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.ResultsAndFee;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.Symbol;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.Time;
using Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.Volume;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Price;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.DealDetails;
using Mobile.ViewModels.DealDetails.Info;
using Mobile.ViewModels.DealDetails.Price;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Mobile.ViewModels.DealDetails.Symbol;
using Mobile.ViewModels.DealDetails.Time;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.UserTimeOffset;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards;

/// <summary>
/// Registered as a single instance for ICopyDealDetailsCardViewModelsFactory, so one factory and
/// its stored services serve every details page.
/// </summary>
[Export(InstanceKind.Single, typeof(ICopyDealDetailsCardViewModelsFactory))]
public class CopyDealDetailsCardViewModelsFactory : ICopyDealDetailsCardViewModelsFactory
{
    private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
    private readonly ICopySizeFormatter _copySizeFormatter;
    private readonly IDealDetailsFieldsVisibilityProvider _fieldsVisibilityProvider;
    private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
    private readonly IDealDetailsResultsFormatterFactory _resultsFormatterFactory;
    private readonly ISymbolNameTranslatorService _symbolNameTranslatorService;
    private readonly ITradeSideLocalizationService _tradeSideLocalizationService;
    private readonly IUserOffsetPostfixService _userOffsetPostfixService;
    private readonly IUserTimeOffsetService _userTimeOffsetService;

    public CopyDealDetailsCardViewModelsFactory(
        ITradeSideLocalizationService tradeSideLocalizationService,
        ICopySizeFormatter copySizeFormatter,
        ISymbolNameTranslatorService symbolNameTranslatorService,
        IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
        IDealDetailsFieldsVisibilityProvider fieldsVisibilityProvider,
        IDepthSnapshotService depthSnapshotService,
        IDealOffsetsRequester dealOffsetsRequester,
        IUserTimeOffsetService userTimeOffsetService,
        IUserOffsetPostfixService userOffsetPostfixService,
        IDealDetailsResultsFormatterFactory resultsFormatterFactory,
        IFactory<IUIThreadDataManager, IUIThreadDataManagerSynchronizationContainer> uiThreadDataManagerSynchronizationContainerFactory,
        IDataManagerChartSourceCommandFactory dataManagerChartSourceCommandFactory,
        IMainThreadDataManagerFactory mainThreadDataManagerFactory,
        IUIThreadDispatcher uiThreadDispatcher,
        IFactory<ISizeProvider> sizeProviderFactory,
        IUIThreadDataManagerFactory uiThreadDataManagerFactory,
        IMobileRelayCommandFactory mobileRelayCommandFactory,
        IFactory<IDealOffsets, IEntryPriceNotification> entryPriceNotificationFactory)
    {
        _tradeSideLocalizationService = tradeSideLocalizationService;
        _copySizeFormatter = copySizeFormatter;
        _symbolNameTranslatorService = symbolNameTranslatorService;
        _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
        _fieldsVisibilityProvider = fieldsVisibilityProvider;
        _userTimeOffsetService = userTimeOffsetService;
        _userOffsetPostfixService = userOffsetPostfixService;
        _resultsFormatterFactory = resultsFormatterFactory;
        _mobileRelayCommandFactory = mobileRelayCommandFactory;
    }

    /// <summary>
    /// The symbol card resolves its translated name, localized directions and broker-specific
    /// titles in its own constructor, so the result reflects these services at creation time.
    /// </summary>
    public IDealDetailsSymbolCardViewModel CreateSymbolCard(ICopyDeal copyDeal)
    {
        return new CopyDealDetailsSymbolCardViewModel(
            copyDeal,
            _symbolNameTranslatorService,
            _tradeSideLocalizationService,
            _brokerSpecificStringsProvider);
    }

    /// <summary>
    /// Returns the copy-specific volume card interface rather than a shared deal details one, and
    /// the page stores it as ICopyDealDetailsVolumeCardViewModel.
    /// </summary>
    public ICopyDealDetailsVolumeCardViewModel CreateVolumeCard(ICopyDeal copyDeal)
    {
        return new CopyDealDetailsVolumeCardViewModel(copyDeal, _copySizeFormatter);
    }

    /// <summary>
    /// The price card gets the command factory only to build an entry-price command that can never
    /// execute.
    /// </summary>
    public IDealDetailsPriceCardViewModel CreatePriceCard(ICopyDeal copyDeal)
    {
        return new CopyDealDetailsPriceCardViewModel(copyDeal, _mobileRelayCommandFactory);
    }

    /// <summary>
    /// The info card reads channel visibility once from the shared visibility provider, so later
    /// changes to that provider do not reach an existing card.
    /// </summary>
    public IDealDetailsInfoCardViewModel CreateInfoCard(ICopyDeal copyDeal)
    {
        return new CopyDealDetailsInfoCardViewModel(copyDeal, _fieldsVisibilityProvider);
    }

    /// <summary>
    /// The time card converts the deal's UTC times to the user's offset at construction, so an
    /// offset change needs a new card.
    /// </summary>
    public IDealDetailsTimeCardViewModel CreateTimeCard(ICopyDeal copyDeal)
    {
        return new CopyDealDetailsTimeCardViewModel(copyDeal, _fieldsVisibilityProvider, _userTimeOffsetService, _userOffsetPostfixService);
    }

    /// <summary>
    /// The currency info comes from the caller rather than the deal, and the results card uses it
    /// to build its amount formatter.
    /// </summary>
    public IDealDetailsResultsAndFeeCardViewModel CreateResultsCard(ICopyDeal copyDeal, IAssetInfo providerCurrencyInfo)
    {
        return new CopyDealDetailsResultsAndFeeCardViewModel(copyDeal, providerCurrencyInfo, _resultsFormatterFactory, _fieldsVisibilityProvider, _brokerSpecificStringsProvider);
    }
}
