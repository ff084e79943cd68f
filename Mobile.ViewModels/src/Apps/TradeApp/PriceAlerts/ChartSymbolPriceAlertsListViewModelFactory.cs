/*
 * Builds chart-scoped price-alert lists: it holds the shared services once and, on each Create
 * call, constructs a new ChartPriceAlertsListViewModel for the given symbol name. Every list it
 * makes receives the same dependency instances; only the symbol name differs between calls. Unlike
 * the main list factory, it passes the symbol tab's toolbar items provider factory and no filter
 * or new-alert parameters object. ChartPriceAlertsViewModel receives it through
 * IChartPriceAlertListViewModelFactory and calls Create during initialization.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

/// <summary>
/// A singleton works here because the factory keeps no per-symbol state; all such state lives in
/// the lists it returns.
/// </summary>
[Export(InstanceKind.Singleton, typeof(IChartPriceAlertListViewModelFactory))]
public class ChartSymbolPriceAlertsListViewModelFactory : IChartPriceAlertListViewModelFactory
{
    private readonly ICIdPriceAlertsRepository _alertsRepository;
    private readonly IAnalyticService _analyticService;
    private readonly IFactory<ICurrentAccountIsSharedWithMeValueSource> _currentAccountIsSharedWithMeValueSourceFactory;
    private readonly IDialogService _dialogService;
    private readonly IFilteredRepositoryItemsCollectionFactory _filteredRepositoryItemsCollectionFactory;
    private readonly IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> _loadingStatusViewModelFactory;
    private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
    private readonly INavigationService _navigationService;
    private readonly IPriceAlertService _priceAlertService;
    private readonly IFactory<IPriceAlert, IPriceAlertViewModel> _priceAlertViewModelFactory;
    /// <summary>
    /// Symbol-tab toolbar provider factory, handed to each chart list instead of the main-tab one.
    /// </summary>
    private readonly IFactory<ISymbolPriceAlertsTabViewModelToolbarItemsProvider> _symbolPriceAlertsTabViewModelToolbarItemsProviderFactory;
    private readonly IViewModelCollectionFactory _viewModelCollectionFactory;

    /// <summary>
    /// Only stores its arguments; no dependency is used until Create.
    /// </summary>
    public ChartSymbolPriceAlertsListViewModelFactory(
        ICIdPriceAlertsRepository alertsRepository,
        IDialogService dialogService,
        IFactory<IPriceAlert, IPriceAlertViewModel> priceAlertViewModelFactory,
        IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
        IViewModelCollectionFactory viewModelCollectionFactory,
        IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
        INavigationService navigationService,
        IMobileRelayCommandFactory mobileRelayCommandFactory,
        IAnalyticService analyticService,
        IFactory<ISymbolPriceAlertsTabViewModelToolbarItemsProvider> symbolPriceAlertsTabViewModelToolbarItemsProviderFactory,
        IPriceAlertService priceAlertService,
        IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory)
    {
        _currentAccountIsSharedWithMeValueSourceFactory = currentAccountIsSharedWithMeValueSourceFactory;
        _priceAlertService = priceAlertService;
        _symbolPriceAlertsTabViewModelToolbarItemsProviderFactory = symbolPriceAlertsTabViewModelToolbarItemsProviderFactory;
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
    /// Returns a new list on every call, even for a repeated symbol name, and keeps no reference to
    /// it. Example: two chart screens for the same symbol get two separate lists, each disposed by
    /// its own screen.
    /// </summary>
    public IPriceAlertsListViewModel Create(string symbolName)
    {
        return new ChartPriceAlertsListViewModel(
            symbolName,
            _alertsRepository,
            _dialogService,
            _priceAlertViewModelFactory,
            _loadingStatusViewModelFactory,
            _viewModelCollectionFactory,
            _filteredRepositoryItemsCollectionFactory,
            _navigationService,
            _mobileRelayCommandFactory,
            _analyticService,
            _symbolPriceAlertsTabViewModelToolbarItemsProviderFactory,
            _priceAlertService,
            _currentAccountIsSharedWithMeValueSourceFactory);
    }
}
