/*
 * Builds symbol-specific alert lists for a tab that asks only for an
 * IPriceAlertListViewModelFactory. The constructor stores every dependency that
 * SymbolPriceAlertsListViewModel needs. Create passes them on unchanged in constructor order, so
 * each call yields a new list over the same repository, services and symbol context. Because every
 * list gets the same symbol context, every list filters by whatever symbol that context currently
 * holds, and each one refreshes when it changes.
 */
#nullable disable
using Core.Container;
using Mobile.Domain.Analytic;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Context;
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
/// The factory itself does no filtering or subscribing; all of the symbol logic lives in the list
/// it creates.
/// </summary>
public class SymbolPriceAlertsListViewModelFactory : IPriceAlertListViewModelFactory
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
    /// This is the same context instance that every created list both subscribes to and filters by,
    /// so its current value decides which alerts each list shows.
    /// </summary>
    private readonly ISymbolContext _symbolContext;
    private readonly IFactory<ISymbolPriceAlertsTabViewModelToolbarItemsProvider> _symbolPriceAlertsTabViewModelToolbarItemsProviderFactory;
    private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
    /// <summary>
    /// Only assigns fields. No dependency is used or subscribed to until Create runs.
    /// </summary>
    public SymbolPriceAlertsListViewModelFactory(ISymbolContext symbolContext, ICIdPriceAlertsRepository alertsRepository, IDialogService dialogService, IFactory<IPriceAlert, IPriceAlertViewModel> priceAlertViewModelFactory, IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory, IViewModelCollectionFactory viewModelCollectionFactory, IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory, INavigationService navigationService, IMobileRelayCommandFactory mobileRelayCommandFactory, IAnalyticService analyticService, IFactory<ISymbolPriceAlertsTabViewModelToolbarItemsProvider> symbolPriceAlertsTabViewModelToolbarItemsProviderFactory, IPriceAlertService priceAlertService, IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory)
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
        _symbolContext = symbolContext;
    }
    /// <summary>
    /// Returns a new instance on every call; no list is cached or reused. The argument order must
    /// match the list's constructor, because several parameters share interface shapes.
    /// </summary>
    public IPriceAlertsListViewModel Create()
    {
        return new SymbolPriceAlertsListViewModel(_symbolContext, _alertsRepository, _dialogService, _priceAlertViewModelFactory, _loadingStatusViewModelFactory, _viewModelCollectionFactory, _filteredRepositoryItemsCollectionFactory, _navigationService, _mobileRelayCommandFactory, _analyticService, _symbolPriceAlertsTabViewModelToolbarItemsProviderFactory, _priceAlertService, _currentAccountIsSharedWithMeValueSourceFactory);
    }
}
