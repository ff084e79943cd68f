/*
 * A concrete list view model for the main price-alerts tab that adds no behaviour of its own: its
 * constructor forwards every argument, in the same order, to PriceAlertsListViewModelBase. Which
 * alerts it shows and how a new alert is prefilled depend on the filter and parameters factory the
 * caller supplies; MainPriceAlertsViewModelFactory passes an AllItemsMatchFilter and a
 * NotSpecifiedSymbol parameters factory.
 */
using Core.Container;
using Mobile.Domain.Analytic;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ParametersFactory;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

/// <summary>
/// Has no Export attribute; MainPriceAlertsViewModelFactory.Create constructs it with new.
/// </summary>
public sealed class MainPriceAlertsListViewModel : PriceAlertsListViewModelBase
{
    /// <summary>
    /// The toolbar parameter is typed to the general IPriceAlertsTabViewModelToolbarItemsProvider,
    /// so a factory of a more specific provider is accepted wherever that conversion compiles.
    /// </summary>
    public MainPriceAlertsListViewModel(IRepositoryItemsFilter<IPriceAlert> itemsFilter,
        ICreateNewAlertViewModelParametersFactory createNewAlertViewModelParametersFactory,
        ICIdPriceAlertsRepository alertsRepository,
        IDialogService dialogService,
        IFactory<IPriceAlert, IPriceAlertViewModel> priceAlertViewModelFactory,
        IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
        IViewModelCollectionFactory viewModelCollectionFactory,
        IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
        INavigationService navigationService,
        IMobileRelayCommandFactory mobileRelayCommandFactory,
        IAnalyticService analyticService,
        IFactory<IPriceAlertsTabViewModelToolbarItemsProvider> priceAlertsTabViewModelToolbarItemsProviderFactory,
        IPriceAlertService priceAlertService,
        IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory)
        : base(itemsFilter,
            createNewAlertViewModelParametersFactory,
            alertsRepository,
            dialogService,
            priceAlertViewModelFactory,
            loadingStatusViewModelFactory,
            viewModelCollectionFactory,
            filteredRepositoryItemsCollectionFactory,
            navigationService,
            mobileRelayCommandFactory,
            analyticService,
            priceAlertsTabViewModelToolbarItemsProviderFactory,
            priceAlertService,
            currentAccountIsSharedWithMeValueSourceFactory)
    {
    }
}
