/*
 * Shows price alerts for a single symbol as a tab. Its constructor wraps all of the list's
 * dependencies into a SymbolPriceAlertsListViewModelFactory and hands that factory to the base tab
 * class. The base class also receives the shared-account source factory and the culture service
 * directly. All behaviour comes from the base class and the created lists.
 */
#nullable disable
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

/// <summary>
/// Registered as transient under both the interface and the concrete type, so each resolution
/// yields a new tab with its own factory.
/// </summary>
[Export(InstanceKind.Transient, new[] { typeof(ISymbolPriceAlertsTabViewModel), typeof(SymbolPriceAlertsTabViewModel) })]
public class SymbolPriceAlertsTabViewModel : PriceAlertsTabViewModelBase, ISymbolPriceAlertsTabViewModel, IAnalyticIdProvider
{
    // The symbol context is not stored here; it reaches the lists only through the factory, which
    // gives each created list the same context.
    public SymbolPriceAlertsTabViewModel(ISymbolContext symbolContext, ICIdPriceAlertsRepository alertsRepository, IDialogService dialogService, IFactory<IPriceAlert, IPriceAlertViewModel> priceAlertViewModelFactory, IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory, IViewModelCollectionFactory viewModelCollectionFactory, IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory, INavigationService navigationService, IMobileRelayCommandFactory mobileRelayCommandFactory, IAnalyticService analyticService, IFactory<ISymbolPriceAlertsTabViewModelToolbarItemsProvider> symbolPriceAlertsTabViewModelToolbarItemsProviderFactory, IPriceAlertService priceAlertService, IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory, ICurrentCultureService currentCultureService)
        : base(new SymbolPriceAlertsListViewModelFactory(symbolContext, alertsRepository, dialogService, priceAlertViewModelFactory, loadingStatusViewModelFactory, viewModelCollectionFactory, filteredRepositoryItemsCollectionFactory, navigationService, mobileRelayCommandFactory, analyticService, symbolPriceAlertsTabViewModelToolbarItemsProviderFactory, priceAlertService, currentAccountIsSharedWithMeValueSourceFactory), currentAccountIsSharedWithMeValueSourceFactory, currentCultureService)
    {
    }
}
