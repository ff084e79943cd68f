/*
 * Creates the list view model for the main price-alerts tab. It stores the same kinds of services
 * as the chart factory, except that it keeps the main-tab toolbar items provider factory, and each
 * Create call builds a new MainPriceAlertsListViewModel. The list receives an AllItemsMatchFilter
 * and a NotSpecifiedSymbolCreateNewAlertViewModelParametersFactory, where the chart factory passes
 * a symbol name, so no symbol is fixed for this list. The factory holds no per-list state, so one
 * instance can serve any number of Create calls.
 */
using Core.Container;
using Mobile.Domain.Analytic;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ParametersFactory;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

/// <summary>
/// Not exported; MainPriceAlertsTabViewModel constructs it directly inside its base-constructor
/// call.
/// </summary>
public class MainPriceAlertsViewModelFactory : IPriceAlertListViewModelFactory
{
    private readonly ICIdPriceAlertsRepository _alertsRepository;
    private readonly IAnalyticService _analyticService;
    private readonly IFactory<ICurrentAccountIsSharedWithMeValueSource> _currentAccountIsSharedWithMeValueSourceFactory;
    private readonly IDialogService _dialogService;
    private readonly IFilteredRepositoryItemsCollectionFactory _filteredRepositoryItemsCollectionFactory;
    private readonly IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> _loadingStatusViewModelFactory;
    /// <summary>
    /// Passed where IFactory&lt;IPriceAlertsTabViewModelToolbarItemsProvider&gt; is expected, which
    /// compiles only because this factory type converts to that one.
    /// </summary>
    private readonly IFactory<IMainPriceAlertsTabViewModelToolbarItemsProvider> _mainPriceAlertsTabViewModelToolbarItemsProviderFactory;
    private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
    private readonly INavigationService _navigationService;
    private readonly IPriceAlertService _priceAlertService;
    private readonly IFactory<IPriceAlert, IPriceAlertViewModel> _priceAlertViewModelFactory;
    private readonly IViewModelCollectionFactory _viewModelCollectionFactory;

    /// <summary>
    /// Only stores its arguments; nothing is checked or used until Create.
    /// </summary>
    public MainPriceAlertsViewModelFactory(
        ICIdPriceAlertsRepository alertsRepository,
        IDialogService dialogService,
        IFactory<IPriceAlert, IPriceAlertViewModel> priceAlertViewModelFactory,
        IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
        IViewModelCollectionFactory viewModelCollectionFactory,
        IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
        INavigationService navigationService,
        IMobileRelayCommandFactory mobileRelayCommandFactory,
        IAnalyticService analyticService,
        IFactory<IMainPriceAlertsTabViewModelToolbarItemsProvider> mainPriceAlertsTabViewModelToolbarItemsProviderFactory,
        IPriceAlertService priceAlertService,
        IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory)
    {
        _currentAccountIsSharedWithMeValueSourceFactory = currentAccountIsSharedWithMeValueSourceFactory;
        _priceAlertService = priceAlertService;
        _mainPriceAlertsTabViewModelToolbarItemsProviderFactory = mainPriceAlertsTabViewModelToolbarItemsProviderFactory;
        _analyticService = analyticService;
        _mobileRelayCommandFactory = mobileRelayCommandFactory;
        _navigationService = navigationService;
        _filteredRepositoryItemsCollectionFactory = filteredRepositoryItemsCollectionFactory;
        _viewModelCollectionFactory = viewModelCollectionFactory;
        _loadingStatusViewModelFactory = loadingStatusViewModelFactory;
        _priceAlertViewModelFactory = priceAlertViewModelFactory;
        _dialogService = dialogService;
        _alertsRepository = alertsRepository;
    }

    /// <summary>
    /// Each call allocates a fresh filter, parameters factory and list, so no two lists share those
    /// objects; nothing here keeps the returned list, leaving its disposal to the caller.
    /// </summary>
    public IPriceAlertsListViewModel Create()
    {
        return new MainPriceAlertsListViewModel(new AllItemsMatchFilter<IPriceAlert>(),
            new NotSpecifiedSymbolCreateNewAlertViewModelParametersFactory(),
            _alertsRepository,
            _dialogService,
            _priceAlertViewModelFactory,
            _loadingStatusViewModelFactory,
            _viewModelCollectionFactory,
            _filteredRepositoryItemsCollectionFactory,
            _navigationService,
            _mobileRelayCommandFactory,
            _analyticService,
            _mainPriceAlertsTabViewModelToolbarItemsProviderFactory,
            _priceAlertService,
            _currentAccountIsSharedWithMeValueSourceFactory);
    }
}
