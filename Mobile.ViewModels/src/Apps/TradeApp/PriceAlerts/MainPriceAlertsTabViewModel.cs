/*
 * The main price-alerts tab, registered with the container, whose only work here is wiring: it
 * builds a MainPriceAlertsViewModelFactory from its injected services and hands that factory to
 * PriceAlertsTabViewModelBase along with the shared-with-me value source factory and the culture
 * service.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Localization;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

[Export(InstanceKind.Instance, typeof(IMainPriceAlertsTabViewModel), typeof(MainPriceAlertsTabViewModel))]
public sealed class MainPriceAlertsTabViewModel : PriceAlertsTabViewModelBase, IMainPriceAlertsTabViewModel
{
    public MainPriceAlertsTabViewModel(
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
        IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory,
        ICurrentCultureService currentCultureService)
        : base(new MainPriceAlertsViewModelFactory(
                alertsRepository,
                dialogService,
                priceAlertViewModelFactory,
                loadingStatusViewModelFactory,
                viewModelCollectionFactory,
                filteredRepositoryItemsCollectionFactory,
                navigationService,
                mobileRelayCommandFactory,
                analyticService,
                mainPriceAlertsTabViewModelToolbarItemsProviderFactory,
                priceAlertService,
                currentAccountIsSharedWithMeValueSourceFactory),
            currentAccountIsSharedWithMeValueSourceFactory, currentCultureService)
    {
    }
}
