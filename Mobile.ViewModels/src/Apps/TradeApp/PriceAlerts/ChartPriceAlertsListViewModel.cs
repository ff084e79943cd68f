/*
 * Narrows the shared price-alerts list to one symbol. The constructor gives the base class a
 * filter that keeps only alerts whose SymbolName equals the given symbol name, and a
 * NewAlertViewModelParametersFromSymbolNameFactory seeded with that same name. Every other
 * dependency is passed on unchanged. The class adds no members of its own, so all list behaviour
 * comes from PriceAlertsListViewModelBase.
 */
using System;
using Core.Container;
using Mobile.Domain.Analytic;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Repositories.Collections.Sorting;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ParametersFactory;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// Holds no state beyond its base class; the only difference from other alert lists built on
    /// that base is the symbol fixed at construction.
    /// </summary>
    public sealed class ChartPriceAlertsListViewModel : PriceAlertsListViewModelBase
    {
        /// <summary>
        /// The filter lambda captures symbolName and compares it with string ==, which is ordinal
        /// and case-sensitive, so a differently cased name matches no alerts. The same name goes to
        /// the parameters factory, so the list filter and that factory always refer to one symbol.
        /// The name is captured once, so changing the symbol means building a new instance.
        /// </summary>
        public ChartPriceAlertsListViewModel(string symbolName,
                                             ICIdPriceAlertsRepository alertsRepository,
                                             IDialogService dialogService,
                                             IFactory<IPriceAlert, IPriceAlertViewModel> priceAlertViewModelFactory,
                                             IFactory<Domain.Repositories.ILoadingStatusProvider, Controls.Progress.ILoadingStatusViewModel> loadingStatusViewModelFactory,
                                             IViewModelCollectionFactory viewModelCollectionFactory,
                                             IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
                                             INavigationService navigationService,
                                             IMobileRelayCommandFactory mobileRelayCommandFactory,
                                             IAnalyticService analyticService,
                                             IFactory<ISymbolPriceAlertsTabViewModelToolbarItemsProvider> symbolPriceAlertsTabViewModelToolbarItemsProviderFactory,
                                             IPriceAlertService priceAlertService,
                                             IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory)
            : base(new RepositoryItemsRelayFilter<IPriceAlert>(alert => alert.SymbolName == symbolName),
                   new NewAlertViewModelParametersFromSymbolNameFactory(symbolName),
                   alertsRepository,
                   dialogService,
                   priceAlertViewModelFactory,
                   loadingStatusViewModelFactory,
                   viewModelCollectionFactory,
                   filteredRepositoryItemsCollectionFactory,
                   navigationService,
                   mobileRelayCommandFactory,
                   analyticService,
                   symbolPriceAlertsTabViewModelToolbarItemsProviderFactory,
                   priceAlertService,
                   currentAccountIsSharedWithMeValueSourceFactory)
        {
        }
    }
}
