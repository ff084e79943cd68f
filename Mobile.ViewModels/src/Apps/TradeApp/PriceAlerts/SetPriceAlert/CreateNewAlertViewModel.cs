/*
 * Page view model of the create-price-alert screen. From construction onward, IsLoading is the
 * inverse of the symbol repository's IsReady flag and is refreshed through the IsReady listener
 * callback. InitializeAsync picks a symbol, taking the name from the parameters or otherwise from
 * the tablet full-screen chart, and awaits a symbol context for it. From that context it builds,
 * in order, a context watcher, a validator, the content view model and a spot-quote
 * auto-subscriber, then registers the content for validation. Only after all of these exist does
 * it link the watcher's symbol and the tablet chart's symbol in both directions, so neither
 * handler runs against fields that are still unset. Dispose first removes the two symbol handlers,
 * then disposes the subscriber, the content and the validator, and stops listening to the
 * repository. Every field set in InitializeAsync is checked for null there, so disposing before
 * initialization finishes does not dereference an unset field.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Dependencies.Instance;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Instrumentation.ContextWatcher;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Watcher;
using Mobile.ViewModels.Validation;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    [Export(typeof(ICreateNewAlertViewModel), typeof(CreateNewAlertViewModel))]
    public class CreateNewAlertViewModel :
        PageViewModel<CreateNewAlertViewModelParameters>, ICreateNewAlertViewModel, INavigatableViewModel, ITitleProvider, IAnalyticIdProvider, IIsReadyChangedListener
    {
        /// <summary>
        /// Cached once, so raising a ContentViewModel change does not allocate new event arguments.
        /// </summary>
        private static readonly PropertyChangedEventArgs _contentViewModelPropertyChangeEventArgs = new PropertyChangedEventArgs(nameof(ContentViewModel));
        private readonly ICloseScreenServiceFactory _closeScreenServiceFactory;
        private readonly ICreateNewAlertContentViewModelFactory _createNewAlertContentViewModelFactory;
        private readonly IFactory<ISymbolContext, ICreateNewAlertContentViewModelValidator> _createNewAlertContentViewModelValidatorFactory;
        /// <summary>
        /// Computed from the repository's IsReady and recalculated only when Refresh is called from
        /// OnIsReadyChanged.
        /// </summary>
        private readonly ICalculatedField<bool> _isLoading;
        private readonly IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> _spotQuotesAutoSubscriberPerDependencyFactory;
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactoryWithoutLifetimeScope;
        private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
        private readonly ISymbolRepository _symbolRepository;
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        /// <summary>
        /// Null until InitializeAsync assigns it; the public getter hides this with a
        /// null-forgiving read.
        /// </summary>
        private ICreateNewAlertContentViewModel? _contentViewModel;
        private ISpotQuotesAutoSubscriberPerDependency? _spotQuoteAutoSubscriber;
        private IRepositoryContextWatcher<ISymbol>? _symbolContextWatcher;
        private ICreateNewAlertContentViewModelValidator? _validator;

        public CreateNewAlertViewModel(
            ICloseScreenServiceFactory closeScreenServiceFactory,
            ISymbolRepository symbolRepository,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
            ICreateNewAlertContentViewModelFactory createNewAlertContentViewModelFactory,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope,
            ISymbolContextWatcherFactory symbolContextWatcherFactory,
            IFactory<ISymbolContext, ICreateNewAlertContentViewModelValidator> createNewAlertContentViewModelValidatorFactory,
            IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> spotQuotesAutoSubscriberPerDependencyFactory,
            IValidationAdapterFactory validationAdapterFactory) : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _closeScreenServiceFactory = closeScreenServiceFactory;
            _symbolRepository = symbolRepository;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _createNewAlertContentViewModelFactory = createNewAlertContentViewModelFactory;
            _symbolContextFactoryWithoutLifetimeScope = symbolContextFactoryWithoutLifetimeScope;
            _symbolContextWatcherFactory = symbolContextWatcherFactory;
            _createNewAlertContentViewModelValidatorFactory = createNewAlertContentViewModelValidatorFactory;
            _spotQuotesAutoSubscriberPerDependencyFactory = spotQuotesAutoSubscriberPerDependencyFactory;
            // IsLoading is true while the symbol repository is not ready and false once it reports
            // ready.
            _isLoading = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsLoading),
                () => !_symbolRepository.IsReady);

            // Registers this instance for IsReady changes; RemoveListener in Dispose undoes this.
            _symbolRepository.IsReadyChangedEvent.AddListener(this, true);
        }

        public override string Title => MobileStrings.CreatePriceAlert;
        public override string AnalyticScreenId => "SetAlert";

        public ICreateNewAlertContentViewModel ContentViewModel
        {
            get => _contentViewModel!;
            private set
            {
                _contentViewModel = value;
                RaisePropertyChanged(_contentViewModelPropertyChangeEventArgs);
            }
        }

        public bool IsLoading => _isLoading.Value;

        /// <summary>
        /// Refreshes IsLoading, which re-reads the repository's IsReady and updates the bound
        /// property.
        /// </summary>
        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            _isLoading.Refresh();
        }

        protected override async Task InitializeAsync(CreateNewAlertViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            // The close-screen service is created for this page and passed to the content, which
            // uses it to close the screen.
            var closeScreenService = _closeScreenServiceFactory.CreateAndInitializeCloseScreenService(this);

            // An explicit SymbolName takes precedence; with none given, the tablet chart's symbol
            // name is used, and if that is also absent a null name is passed on.
            var symbolName = parameters.SymbolName ?? _tabletFullScreenChartContext.Symbol?.Name;
            // The await means the fields below remain null until the symbol context is ready,
            // which is why later handlers and Dispose check for null.
            var symbolContext = await _symbolContextFactoryWithoutLifetimeScope.CreateForSomeSymbolAsync(symbolName, cancellationToken);
            _symbolContextWatcher = _symbolContextWatcherFactory.Create(symbolContext);
            _validator = _createNewAlertContentViewModelValidatorFactory.Create(symbolContext);
            // A new PriceAlertPriceContext is created for each initialization and belongs to this
            // content view model.
            ContentViewModel = _createNewAlertContentViewModelFactory.Create(
                parameters.ShowPriceAlertsTabWhenAlertCreated, symbolContext, _validator, parameters.NavigationSource, closeScreenService, new PriceAlertPriceContext());
            _spotQuoteAutoSubscriber = _spotQuotesAutoSubscriberPerDependencyFactory.Create(symbolContext);

            // The content view model is registered as a validation child, so validation on this
            // page also covers it.
            AddChildrenForValidation(ContentViewModel);

            // Subscribed last, once every dependent field has been set.
            _symbolContextWatcher.Context.ValueChanged += OnSymbolChanged;
            _tabletFullScreenChartContext.SymbolChanged += OnGlobalContextSymbolChanged;
        }

        /// <summary>
        /// Pushes the symbol chosen on this screen to the tablet full-screen chart context.
        /// </summary>
        private void OnSymbolChanged()
        {
            if (_symbolContextWatcher != null)
            {
                _tabletFullScreenChartContext.ChangeSymbol(_symbolContextWatcher.Context.Value);
            }
        }

        /// <summary>
        /// Pulls a symbol chosen in the tablet chart into this screen, but ignores a null symbol,
        /// so the screen always keeps a symbol.
        /// </summary>
        private void OnGlobalContextSymbolChanged()
        {
            if (_symbolContextWatcher != null)
            {
                if (_tabletFullScreenChartContext.Symbol != null)
                {
                    _symbolContextWatcher.Context.Value = _tabletFullScreenChartContext.Symbol;
                }
            }
        }

        /// <summary>
        /// Unsubscribes before disposing, so no symbol change reaches objects that are already
        /// disposed; the base is disposed last.
        /// </summary>
        public override void Dispose()
        {
            if (_symbolContextWatcher != null)
            {
                _symbolContextWatcher.Context.ValueChanged -= OnSymbolChanged;
            }
            _tabletFullScreenChartContext.SymbolChanged -= OnGlobalContextSymbolChanged;

            _spotQuoteAutoSubscriber?.Dispose();
            _symbolRepository.IsReadyChangedEvent.RemoveListener(this);
            // Reads the backing field through the getter, so the null-conditional call covers a
            // page disposed before initialization.
            ContentViewModel?.Dispose();

            _validator?.Dispose();

            base.Dispose();
        }
    }
}
