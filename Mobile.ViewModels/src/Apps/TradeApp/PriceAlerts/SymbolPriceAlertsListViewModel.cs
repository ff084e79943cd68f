/*
 * Lists the price alerts that belong to the symbol currently held by the symbol context. The base
 * class receives a filter that compares each alert's symbol name with the name of the context's
 * current value. It also receives a parameter factory that builds new-alert parameters from the
 * same context. Because the filter lambda reads the context each time it runs, refreshing the
 * filtered collection whenever the symbol changes is enough to switch the list to the new symbol's
 * alerts.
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
/// Sealed, and only this class decides how the filter is refreshed.
/// </summary>
public sealed class SymbolPriceAlertsListViewModel : PriceAlertsListViewModelBase
{
    private readonly ISymbolContext _symbolContext;
    public SymbolPriceAlertsListViewModel(ISymbolContext symbolContext, ICIdPriceAlertsRepository alertsRepository, IDialogService dialogService, IFactory<IPriceAlert, IPriceAlertViewModel> priceAlertViewModelFactory, IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory, IViewModelCollectionFactory viewModelCollectionFactory, IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory, INavigationService navigationService, IMobileRelayCommandFactory mobileRelayCommandFactory, IAnalyticService analyticService, IFactory<ISymbolPriceAlertsTabViewModelToolbarItemsProvider> symbolPriceAlertsTabViewModelToolbarItemsProviderFactory, IPriceAlertService priceAlertService, IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory)
        : base(new RepositoryItemsRelayFilter<IPriceAlert>(alert => alert.SymbolName == symbolContext.Value.Name), new ParametersFactory.NewAlertViewModelParametersFromSymbolContextFactory(symbolContext), alertsRepository, dialogService, priceAlertViewModelFactory, loadingStatusViewModelFactory, viewModelCollectionFactory, filteredRepositoryItemsCollectionFactory, navigationService, mobileRelayCommandFactory, analyticService, symbolPriceAlertsTabViewModelToolbarItemsProviderFactory, priceAlertService, currentAccountIsSharedWithMeValueSourceFactory)
    {
        _symbolContext = symbolContext;
        // Without this subscription, the list would keep showing the alerts of the symbol that was
        // current when the filter last ran.
        _symbolContext.ValueChanged += SymbolContextOnUpdated;
    }
    private void SymbolContextOnUpdated()
    {
        // Re-applies the filter, which now reads the new symbol's name.
        FilteredPriceAlertSubscriptions.Refresh();
    }
    public override void Dispose()
    {
        // The handler is detached before the base class disposes the filtered collection, so a
        // late symbol change cannot refresh a disposed collection.
        _symbolContext.ValueChanged -= SymbolContextOnUpdated;
        base.Dispose();
    }
}
