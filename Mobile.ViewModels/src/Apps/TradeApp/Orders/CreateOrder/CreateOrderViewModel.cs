/*
 * Sets the page up again on each initialization, in a fixed order. First, whatever the previous
 * opening left is released. Then the symbol context is created from the symbol name, and a watcher
 * on it is hooked to close the page. Next the tab collection is set up with an after-place
 * context, and only after that do the title, the tabs and base initialization follow.
 * ReleaseOrderState is the one teardown path, used by both re-initialization and Dispose, and it
 * leaves the watcher null and the tab collection empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.TabCollection;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Symbols.Watcher;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// The new order form: a new page for each order, disposed by the back stack on close. Every opening
    /// builds the tabs over fresh contexts for the symbol and values in the parameters, and the page
    /// closes when its symbol disappears. The caller's completion source is completed by the tab
    /// that places the order; the after-place context carries it, with the navigation wanted after
    /// placing.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(CreateOrderViewModel), typeof(ICreateOrderViewModel))]
    public sealed class CreateOrderViewModel : TabbedPageViewModel<CreateOrderViewModelParameters, CreateOrderTabKind>, ICreateOrderViewModel
    {
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactory;
        private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
        private readonly ICreateOrderTabCollection _tabCollection;
        private readonly ICloseScreenServiceFactory _closeScreenServiceFactory;
        private readonly INavigationService _navigationService;
        private readonly IMobileThreadSafeField<string> _title;

        /// <summary>
        /// Null before the first initialization and after each release, and set again by every
        /// InitializeAsync; that is why ReleaseOrderState checks it before unhooking.
        /// </summary>
        private ISymbolContextWatcher _symbolContextWatcher;
        /// <summary>
        /// Stays Cancel until the parameters of an opening supply another value.
        /// </summary>
        private BackButtonType _backButtonType = BackButtonType.Cancel;

        public CreateOrderViewModel(
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            IScreenAnalyticService screenAnalyticService,
            ICurrentCultureService currentCultureService,
            IValidationAdapterFactory validationAdapterFactory,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactory,
            ISymbolContextWatcherFactory symbolContextWatcherFactory,
            ICreateOrderTabCollection tabCollection,
            ICloseScreenServiceFactory closeScreenServiceFactory,
            INavigationService navigationService)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, fluidOnBoardingRibbonViewModelFactory, screenAnalyticService, currentCultureService, validationAdapterFactory)
        {
            _symbolContextFactory = symbolContextFactory;
            _symbolContextWatcherFactory = symbolContextWatcherFactory;
            _tabCollection = tabCollection;
            _closeScreenServiceFactory = closeScreenServiceFactory;
            _navigationService = navigationService;
            _title = MobileThreadSafeFields.CreateMutable<string>(this);
        }

        /// <summary>
        /// Returns a new dictionary on each read, mapping each tab kind to the view model interface
        /// type for that tab.
        /// </summary>
        protected override Dictionary<CreateOrderTabKind, Type> TabKindToViewModelTypeDictionary =>
            new Dictionary<CreateOrderTabKind, Type>
            {
                [CreateOrderTabKind.Market] = typeof(INewMarketOrderTabViewModel),
                [CreateOrderTabKind.Limit] = typeof(INewLimitPendingOrderTabViewModel),
                [CreateOrderTabKind.Stop] = typeof(INewStopPendingOrderTabViewModel),
                [CreateOrderTabKind.StopLimit] = typeof(INewStopLimitPendingOrderTabViewModel)
            };

        /// <summary>
        /// Lets the page be opened again with new parameters. InitializeAsync then runs
        /// ReleaseOrderState first, so the previous symbol's watcher and tabs do not linger.
        /// </summary>
        public override bool IsSecondInitializationAllowed => true;

        public override string Title => _title.Get();

        public BackButtonType BackButtonType
        {
            get => _backButtonType;
            private set
            {
                // Raises PropertyChanged only on a real change, so re-opening with the same back
                // button type notifies nobody.
                if (_backButtonType == value)
                {
                    return;
                }

                _backButtonType = value;
                RaisePropertyChanged(nameof(BackButtonType));
            }
        }

        protected override async Task InitializeAsync(CreateOrderViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            // This must run before anything else: on a second opening it unhooks and disposes the
            // old watcher and removes the old tabs before new ones are built. If the await below
            // then throws or is cancelled, the page is left with no watcher and no tabs.
            ReleaseOrderState();
            BackButtonType = parameters.BackButton;

            var symbolContext = await _symbolContextFactory.CreateForSomeSymbolAsync(parameters.SymbolName, cancellationToken);
            _symbolContextWatcher = _symbolContextWatcherFactory.Create(symbolContext);
            // From here on, a disappearing symbol closes and disposes the page through
            // OnSymbolNotFound, even before the tabs exist.
            _symbolContextWatcher.ItemNotFound += OnSymbolNotFound;

            // Built before SetUp because the tabs receive it there. The close-screen service is
            // created and initialized for this page on each opening, not once per page.
            var afterPlaceOrderNavigationActionContext = new AfterPlaceOrderNavigationActionContext
            {
                Action = parameters.AfterPlaceOrderNavigationAction,
                TaskCompletionSource = parameters.TaskCompletionSource,
                CloseScreenService = _closeScreenServiceFactory.CreateAndInitializeCloseScreenService(this)
            };

            _tabCollection.SetUp(symbolContext, parameters, afterPlaceOrderNavigationActionContext);
            // Null when the symbol context holds no value, since the name is read through a
            // null-conditional.
            _title.Set(symbolContext.Value?.Name, nameof(Title));
            // Tabs are registered from what SetUp has just filled in, so SetUp must run first.
            // Base initialization comes after this, once the tabs exist.
            SetUpTabs(_tabCollection.Tabs.Cast<ITabViewModel>().ToArray());

            await base.InitializeAsync(parameters, cancellationToken);
        }

        private void OnSymbolNotFound()
        {
            _navigationService.TryDisposeAndClose(this);
        }

        private void ReleaseOrderState()
        {
            if (_symbolContextWatcher != null)
            {
                _symbolContextWatcher.ItemNotFound -= OnSymbolNotFound;
                _symbolContextWatcher.Dispose();
                _symbolContextWatcher = null;
            }

            // Tabs are taken off the page before the collection is cleared; clearing first would
            // leave nothing to remove.
            RemoveTabs(_tabCollection.Tabs.Cast<ITabViewModel>().ToArray());
            _tabCollection.Clear();
        }

        public override void Dispose()
        {
            // After base disposal, ReleaseOrderState still calls RemoveTabs and Clear on the
            // collection. The title field, which Title reads, is disposed last.
            base.Dispose();
            ReleaseOrderState();
            _title.Dispose();
        }
    }
}
