/*
 * Builds the content view model of the create-alert screen. At construction the factory takes the
 * long-lived services the content needs from the container. Create adds the per-screen values from
 * its caller, which are the symbol context, validator, navigation source, close-screen service and
 * price context, and passes both sets to the CreateNewAlertContentViewModel constructor. Every
 * content view model made by one factory instance shares the same service instances, including the
 * CreateNewPriceAlertMemento. The factory only builds the object and holds no reference to it
 * after Create returns. In this document CreateNewAlertViewModel calls Create once per
 * initialization, stores the result as its ContentViewModel and disposes it later. The factory
 * never initializes, stores or disposes the content itself, so the caller's code is where its
 * lifetime ends.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Dependencies.Instance;
using Core.Tools.Cancellation;
using Mobile.Domain.Analytic;
using Mobile.Domain.Context;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    /// <summary>
    /// Exported per dependency, so each consumer receives its own factory instance, even though the
    /// services it holds come from the container.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ICreateNewAlertContentViewModelFactory))]
    public sealed class CreateNewAlertContentViewModelFactory : ICreateNewAlertContentViewModelFactory
    {
        private readonly IAnalyticService _analyticService;
        /// <summary>
        /// Injected as a concrete type and handed to every content view model that this factory
        /// creates.
        /// </summary>
        private readonly CreateNewPriceAlertMemento _createNewPriceAlertMemento;
        private readonly IFactory<ICurrentAccountIsSharedWithMeValueSource> _currentAccountIsSharedWithMeValueSourceFactory;
        private readonly IDialogService _dialogService;
        private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Passed on as a factory, so the content view model decides when to build a price alert
        /// prototype from a price context and a symbol context.
        /// </summary>
        private readonly IFactory<IPriceAlertPriceContext, ISymbolContext, IPriceAlertPrototype> _priceAlertPrototypeFactory;
        private readonly IPriceAlertService _priceAlertService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        /// <summary>
        /// Also passed on as a factory, so each content view model builds its own symbol selector
        /// for its own symbol context.
        /// </summary>
        private readonly IFactory<ISymbolContext, ISymbolSelectorViewModelWithQuotes> _symbolSelectorViewModelWithQuotesFactory;
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        public CreateNewAlertContentViewModelFactory(
            IFactory<ISymbolContext, ISymbolSelectorViewModelWithQuotes> symbolSelectorViewModelWithQuotesFactory,
            IPriceAlertService priceAlertService,
            CreateNewPriceAlertMemento createNewPriceAlertMemento,
            INavigationCommandFactory navigationCommandFactory,
            IDialogService dialogService,
            INavigationService navigationService,
            IAnalyticService analyticService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
            IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
            IFactory<IPriceAlertPriceContext, ISymbolContext, IPriceAlertPrototype> priceAlertPrototypeFactory,
            IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory,
            IValidationAdapterFactory validationAdapterFactory)
        {
            _symbolSelectorViewModelWithQuotesFactory = symbolSelectorViewModelWithQuotesFactory;
            _priceAlertService = priceAlertService;
            _createNewPriceAlertMemento = createNewPriceAlertMemento;
            _navigationCommandFactory = navigationCommandFactory;
            _dialogService = dialogService;
            _navigationService = navigationService;
            _analyticService = analyticService;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
            _priceAlertPrototypeFactory = priceAlertPrototypeFactory;
            _currentAccountIsSharedWithMeValueSourceFactory = currentAccountIsSharedWithMeValueSourceFactory;
            _validationAdapterFactory = validationAdapterFactory;
        }

        /// <summary>
        /// Per-call arguments are the values tied to one screen instance, while the fields carry
        /// the shared services.
        /// </summary>
        public ICreateNewAlertContentViewModel Create(
            bool showPriceAlertsTabWhenAlertCreated,
            ISymbolContext symbolContext,
            ICreateNewAlertContentViewModelValidator createNewAlertContentViewModelValidator,
            CreateNewAlertViewNavigationSource createNewAlertViewNavigationSource,
            ICloseScreenService closeScreenService,
            IPriceAlertPriceContext priceAlertPriceContext)
        {
            // The constructor is called with positional arguments whose order differs from
            // Create's parameter list, for example closeScreenService comes second here but fifth
            // in Create. Any change to the constructor signature must be matched argument by
            // argument.
            return new CreateNewAlertContentViewModel(
                showPriceAlertsTabWhenAlertCreated,
                closeScreenService,
                createNewAlertViewNavigationSource,
                _symbolSelectorViewModelWithQuotesFactory,
                createNewAlertContentViewModelValidator,
                _priceAlertService,
                _createNewPriceAlertMemento,
                symbolContext,
                _navigationCommandFactory,
                _dialogService,
                _navigationService,
                _analyticService,
                _privateCancellationTokenFactory,
                priceAlertPriceContext,
                _tabletFullScreenChartContext,
                _highlightedChartPriceScrollableItemsRepository,
                _priceAlertPrototypeFactory,
                _currentAccountIsSharedWithMeValueSourceFactory,
                _validationAdapterFactory
            );
        }
    }
}
