/*
 * Drives the screen that edits an existing pending order. It loads the order by id, builds
 * editable contexts seeded from it (trade side, submitted size, comment; entry price, stop loss,
 * take profit and expiry start empty), and hands these contexts, together with the live order
 * context, to child view models for entry price, protection, expiry and size. A prototype order
 * built on the same context instances is added to the chart highlight repository and selected in
 * the tablet full-screen chart while the screen lives. Modify is offered only when validation
 * passes, the server connection is ready, the symbol status allows modification and something
 * differs from the order; Cancel depends on the symbol status alone. Watchers on the order and the
 * symbol close the screen when either disappears, and Dispose unhooks every subscription and
 * releases each child even after a partial initialization.
 */
using Mobile.ViewModels.Extensions;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Parameters;
using Mobile.Domain.Protection;
using Mobile.Domain.Repositories;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Time;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Delete;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.Trading.Modify;
using Mobile.Domain.User;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Instrumentation.ChangesTracking;
using Mobile.ViewModels.Instrumentation.ContextWatcher;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Orders.Factories;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Symbols.Trade;
using IContextFactory = Mobile.ViewModels.Symbols.Trade.IContextFactory;
using Mobile.ViewModels.Symbols.Trade.PendingOrder;
using Mobile.ViewModels.Symbols.Watcher;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify
{
	/// <summary>
	/// Registered with InstanceKind.ForScreen under both the interface and the concrete type, so
	/// the container can resolve it by either.
	/// </summary>
	[Export(InstanceKind.ForScreen, typeof(IModifyPendingOrderViewModel), typeof(ModifyPendingOrderViewModel))]
	public sealed class ModifyPendingOrderViewModel : PageViewModel<ModifyPendingOrderViewModelParameters>, IModifyPendingOrderViewModel, IScreenWithToolbar
	{
        private readonly IRepositoryContextWatcherFactory _repositoryContextWatcherFactory;
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IContextFactory _contextFactory;
        private readonly IDailyChangeValueSourceViewModelFactory _dailyChangeValueSourceFactory;
        private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
        private readonly IHasChangesAggregatorFactory _hasChangesAggregatorFactory;
	    private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        /// <summary>
        /// Thread-safe backing store for LimitRange, created in the constructor with this view
        /// model as owner and disposed in Dispose.
        /// </summary>
        private readonly IMobileThreadSafeField<decimal> _limitRange;
        private readonly IModifyOrderEntryPriceViewModelFactory _modifyOrderEntryPriceViewModelFactory;
        private readonly IFactory<IContext<IOrder>, IOrderExpiryContext, IModifyOrderExpiryViewModel> _modifyOrderExpiryViewModelFactory;
        private readonly IModifyOrderStopLossViewModelFactory _modifyOrderStopLossViewModelFactory;
        private readonly IModifyOrderTakeProfitViewModelFactory _modifyOrderTakeProfitViewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly IOpenedFromFullScreenChartScreensService _openedFromFullScreenChartScreensService;
        private readonly IOrderCommandFactory _orderCommandFactory;
        private readonly IOrderPrototypeFactory _orderPrototypeFactory;
        private readonly IOrderRepository _orderRepository;
        private readonly IOrderRepositoryContextFactory _orderRepositoryContextFactory;
	    private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
	    private readonly IFactory<IModifyPendingOrderViewModel, IShareOrderToolbarItemViewModel> _shareOrderToolbarItemViewModelFactory;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> _sizeViewModelWithDescriptionFactory;
        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactoryWithoutLifetimeScope;
        private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
        private readonly IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> _symbolDailyChangeHighLowDescriptionContextValueSourceFactory;
        private readonly IMobileSymbolQuotesViewModelFactory _symbolQuotesViewModelFactory;
	    private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IUserTimeService _userTimeService;
	    /// <summary>
	    /// Created in InitializeViewModels over the entry price, take profit, stop loss and expiry
	    /// view models; its HasChangesChanged re-queries ModifyCommand. The size view model is not
	    /// part of it: HasAnyChanges compares the size context with the order directly.
	    /// </summary>
	    private IHasChangesAggregator _childViewModelsHasChangesAggregator;
        private ICommentContext _commentContext;
        private IDailyChangeValueSourceViewModel _dailyChange;
        private IEntryPriceContext _entryPriceContext;
		/// <summary>
		/// Starts true so the progress bar shows until InitializeAsync finishes; it is also
		/// overwritten from the order repository's loading flag whenever that flag changes.
		/// </summary>
		private bool _isNeedToShowProgressBar = true;
        private bool _isOpenedFromFullScreenChart;
        private string _orderDescription;
        private IOrderExpiryContext _orderExpiryContext;
        /// <summary>
        /// Built at the end of InitializeAsync and null before that, which is why Order may return
        /// null and Dispose checks it.
        /// </summary>
        private IOrderPrototype _orderPrototype;
        /// <summary>
        /// Null until InitializeContexts finds the order; PendingOrder reads through it, so
        /// PendingOrder throws a NullReferenceException if used earlier.
        /// </summary>
        private IRepositoryContextWatcher<IOrder> _pendingOrderContextWatcher;
        /// <summary>
        /// Starts as an empty array so ToolbarItems is never null before the broker configuration
        /// has been evaluated.
        /// </summary>
        private IReadOnlyCollection<IToolbarItemViewModel> _toolbarItems = new IToolbarItemViewModel[0];
        private IShareOrderToolbarItemViewModel _shareOrderToolbarItemViewModel;
	    private ISizeContext _sizeContext;
        private IStopLossContext _stopLossContext;
        private ISymbolContext _symbolContext;
        private IRepositoryContextWatcher<ISymbol> _symbolContextWatcher;
        private IMobileSymbolQuotesViewModel _symbolQuotesViewModel;
        /// <summary>
        /// Null until InitializeAsync creates it after the child view models; CanModify and
        /// CanCancel use null-conditional access and return false while it is missing.
        /// </summary>
        private IValueSourcePerDependency<ISymbolStatus> _symbolStatusValueSource;
        private ITakeProfitContext _takeProfitContext;
        private IContext<TradeSide> _tradeSideContext;

	    /// <summary>
	    /// Only stores dependencies and hooks the connection, repository-loading and
	    /// broker-configuration events; the real setup happens in InitializeAsync. The base class
	    /// validates with ModifyPendingOrderViewModelValidator on each property change.
	    /// </summary>
	    public ModifyPendingOrderViewModel(
            IOrderCommandFactory orderCommandFactory,
            ITradeCommandFactory tradeCommandFactory,
            ITradingCommandService tradingCommandService, 
            IUserTimeService userTimeService,
	        IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory, 
            IMobileSymbolQuotesViewModelFactory symbolQuotesViewModelFactory, 
            IDailyChangeValueSourceViewModelFactory dailyChangeValueSourceFactory,
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            INavigationService navigationService,
            IMainThreadDispatcher mainThreadDispatcher, 
            IPrivateCancellationTokenFactory privateCancellationTokenFactory, 
            IOrderRepository orderRepository,
            ISizeFormatter sizeFormatter,
            IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
	        IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
            IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> sizeViewModelWithDescriptionFactory, 
            IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionContextValueSourceFactory,
            IModifyOrderEntryPriceViewModelFactory modifyOrderEntryPriceViewModelFactory,
            IContextFactory contextFactory,
            IModifyOrderStopLossViewModelFactory modifyOrderStopLossViewModelFactory,
            IModifyOrderTakeProfitViewModelFactory modifyOrderTakeProfitViewModelFactory,
            IOrderPrototypeFactory orderPrototypeFactory, 
            IFactory<IContext<IOrder>, IOrderExpiryContext, IModifyOrderExpiryViewModel> modifyOrderExpiryViewModelFactory, 
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory, 
            IHasChangesAggregatorFactory hasChangesAggregatorFactory, 
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope,
	        ISymbolContextWatcherFactory symbolContextWatcherFactory, 
            IRepositoryContextWatcherFactory repositoryContextWatcherFactory, 
            IOrderRepositoryContextFactory orderRepositoryContextFactory, 
            IValidationAdapterFactory validationAdapterFactory,
	        IFactory<IModifyPendingOrderViewModel, IShareOrderToolbarItemViewModel> shareOrderToolbarItemViewModelFactory,
            IBrokerConfigurationRepository brokerConfigurationRepository)
			: base(mainThreadDispatcher, privateCancellationTokenFactory, ModifyPendingOrderViewModelValidator.Instance,
				validationAdapterFactory, ValidationMode.OnPropertyChanged)
		{
            _tradingCommandService = tradingCommandService;
            _orderCommandFactory = orderCommandFactory;
            _tradeCommandFactory = tradeCommandFactory;
            _symbolQuotesViewModelFactory = symbolQuotesViewModelFactory;
            _userTimeService = userTimeService;
            _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
            _dailyChangeValueSourceFactory = dailyChangeValueSourceFactory;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _navigationService = navigationService;
            _orderRepository = orderRepository;
            _sizeFormatter = sizeFormatter;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _openedFromFullScreenChartScreensService = openedFromFullScreenChartScreensService;
            _sizeViewModelWithDescriptionFactory = sizeViewModelWithDescriptionFactory;
            _symbolDailyChangeHighLowDescriptionContextValueSourceFactory = symbolDailyChangeHighLowDescriptionContextValueSourceFactory;
            _modifyOrderEntryPriceViewModelFactory = modifyOrderEntryPriceViewModelFactory;
            _contextFactory = contextFactory;
            _modifyOrderStopLossViewModelFactory = modifyOrderStopLossViewModelFactory;
            _modifyOrderTakeProfitViewModelFactory = modifyOrderTakeProfitViewModelFactory;
            _orderPrototypeFactory = orderPrototypeFactory;
            _modifyOrderExpiryViewModelFactory = modifyOrderExpiryViewModelFactory;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _hasChangesAggregatorFactory = hasChangesAggregatorFactory;
            _symbolContextFactoryWithoutLifetimeScope = symbolContextFactoryWithoutLifetimeScope;
            _symbolContextWatcherFactory = symbolContextWatcherFactory;
            _repositoryContextWatcherFactory = repositoryContextWatcherFactory;
            _orderRepositoryContextFactory = orderRepositoryContextFactory;
            _shareOrderToolbarItemViewModelFactory = shareOrderToolbarItemViewModelFactory;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _limitRange = MobileThreadSafeFields.CreateMutable<decimal>(this);
			// These three handlers can fire before InitializeAsync completes; the connection and
			// broker handlers tolerate that because CanModify returns false and
			// OnCurrentBrokerConfigurationChanged returns early until the state they need exists.
			// All three are removed in Dispose.
			_serverConnectionStatusProvider.IsReadyChanged += OnConnectionIsReadyChanged;
			CancelCommand = new MobileRelayCommand(ExecuteCancel, CanCancel);
			ModifyCommand = new MobileRelayCommand(ExecuteModify, CanModify);
            _orderRepository.IsLoadingChanged += OnOrderRepositoryIsLoadingChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnCurrentBrokerConfigurationChanged;
        }

        /// <summary>
        /// The live order as held by the repository context, not the edited prototype; original
        /// values such as SubmittedSize and SlippageInPips are read from here for comparison.
        /// </summary>
        private IOrder PendingOrder => _pendingOrderContextWatcher.Context.Value;

        /// <summary>
        /// The size currently held by the editable size context, which is what the modify command
        /// sends.
        /// </summary>
        private Size Size => _sizeContext.Value;

        public IThreadSafeValueSourceViewModel<string> ChangeHighLowDescriptionViewModel { get; private set; }

        /// <summary>
        /// Raises PropertyChanged only when the value actually changes.
        /// </summary>
        public bool IsNeedToShowProgressBar
        {
            get
            {
                return _isNeedToShowProgressBar;
            }
            private set
            {
                if (_isNeedToShowProgressBar == value)
                {
                    return;
                }

                _isNeedToShowProgressBar = value;
                RaisePropertyChanged(nameof(IsNeedToShowProgressBar));
            }
        }

        public IModifyOrderStopLossViewModel StopLossViewModel { get; private set; }

        public IModifyOrderTakeProfitViewModel TakeProfitViewModel { get; private set; }

        public ISizeViewModelWithDescription SizeViewModelWithDescription { get; private set; }

        public IDailyChangeValueSourceViewModel DailyChange
        {
            get
            {
                return _dailyChange;
            }
            private set
            {
                if (_dailyChange == value)
                {
                    return;
                }

                _dailyChange = value;
                RaisePropertyChanged(nameof(DailyChange));
            }
        }

        public string OrderDescription
        {
            get
            {
                return _orderDescription;
            }
            private set
            {
                if (_orderDescription == value)
                {
                    return;
                }

                _orderDescription = value;
                RaisePropertyChanged(nameof(OrderDescription));
            }
        }

        /// <summary>
        /// The setter disposes the previous quotes view model before storing the new one, so each
        /// replacement made by OnSymbolContextValueChanged releases the old instance; it raises
        /// PropertyChanged on every assignment.
        /// </summary>
        public IMobileSymbolQuotesViewModel SymbolQuotesViewModel
        {
            get
            {
                return _symbolQuotesViewModel;
            }
            private set
            {
                _symbolQuotesViewModel?.Dispose();

                _symbolQuotesViewModel = value;
                RaisePropertyChanged(nameof(SymbolQuotesViewModel));
            }
        }

        /// <summary>
        /// Seeded from the order's slippage in InitializeViewModels, compared with it in
        /// HasAnyChanges when HasLimitRange is true, and sent with the modify command only for
        /// StopLimit orders.
        /// </summary>
        public decimal LimitRange
        {
            get { return _limitRange.Get(); }
            set { _limitRange.Set(value); }
        }

        public IMobileCommand CancelCommand { get; }

        public IMobileCommand ModifyCommand { get; }

        /// <summary>
        /// Set once in InitializeViewModels from the entry price view model's pending order type:
        /// true for Stop and StopLimit.
        /// </summary>
        public bool IsStopOrStopLimitOrder { get; private set; }

        /// <summary>
        /// True only for StopLimit, the one type for which the limit range takes part in change
        /// detection.
        /// </summary>
        public bool HasLimitRange { get; private set; }

        public IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; private set; }

        /// <summary>
        /// Exposes the prototype built from the edited contexts, so consumers see the edited values
        /// rather than the stored order.
        /// </summary>
        public IOrder Order => _orderPrototype;

        public IModifyOrderEntryPriceViewModel EntryPriceViewModel { get; private set; }

        public IModifyOrderExpiryViewModel ExpiryViewModel { get; private set; }

        public override string Title => MobileStrings.ModifyPendingOrder;
        
		public override string AnalyticScreenId => "ModifyPendingOrder";
        
        /// <summary>
        /// Raised by the ToolbarItems setter on every assignment, including when the new collection
        /// has the same content.
        /// </summary>
        public event Action ToolbarItemsChanged;

        public IReadOnlyCollection<IToolbarItemViewModel> ToolbarItems
        {
            get
            {
                return _toolbarItems;
            }
            private set
            {
                _toolbarItems = value;
                ToolbarItemsChanged.Raise();
            }
        }

        /// <summary>
        /// Mirrors the repository's loading flag, so the progress bar can reappear after
        /// initialization whenever the repository reloads.
        /// </summary>
        private void OnOrderRepositoryIsLoadingChanged()
        {
            IsNeedToShowProgressBar = _orderRepository.IsLoading;
        }

        /// <summary>
        /// Order matters here: contexts must exist before the view models that wrap them, the
        /// symbol status source before the commands are re-queried, and the prototype after all
        /// contexts it is built on. If the order is missing the screen closes before anything else
        /// is created, leaving Dispose to cope with mostly null fields.
        /// </summary>
        protected override async Task InitializeAsync(ModifyPendingOrderViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            // InitializeContexts returns false when no order exists for the id; no view models or
            // subscriptions beyond the constructor's exist at that point.
            if (!await InitializeContexts(parameters.OrderId, cancellationToken))
            {
                CloseScreen();
                return;
            }

            // The flag is kept so Dispose sends the matching closed notification only when the
            // opened one was sent.
            _isOpenedFromFullScreenChart = parameters.IsOpenedFromFullScreenChart;

            if (_isOpenedFromFullScreenChart)
			{
				_openedFromFullScreenChartScreensService.NotifyScreenOpened(this);
			}

            InitializeViewModels();

            // Created from the symbol value read here, not from the symbol context.
            _symbolStatusValueSource = _symbolStatusValueSourceFactory.CreateValueSource(_symbolContext.Value);
            _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
            // Both commands read the symbol status, which did not exist when they were first
            // evaluated, so their availability is re-queried now.
            CancelCommand.RaiseCanExecuteChanged();
            ModifyCommand.RaiseCanExecuteChanged();
            
            IsNeedToShowProgressBar = false;

            // The prototype takes the stored order type but the same context instances the child
            // view models were given in InitializeViewModels.
            _orderPrototype = _orderPrototypeFactory.Create(
				PendingOrder.OrderType,
				_symbolContext, 
				_tradeSideContext,
				_entryPriceContext,
				_sizeContext,
				_stopLossContext,
				_takeProfitContext,
				_orderExpiryContext,
				_commentContext);

            // Dispose reverses both steps: it removes the prototype and clears the chart selection
            // only if the prototype is still the selected item.
            _highlightedChartPriceScrollableItemsRepository.Add(_orderPrototype);
            _tabletFullScreenChartContext.SelectItem(PendingOrder.Symbol, _orderPrototype);

            // OnCurrentBrokerConfigurationChanged ignores events while the share item is null, so
            // it is called directly here to build the toolbar for the first time.
            _shareOrderToolbarItemViewModel = _shareOrderToolbarItemViewModelFactory.Create(this);
            OnCurrentBrokerConfigurationChanged();
        }

        /// <summary>
        /// Returns false only when the repository yields no context for the id. The order watcher
        /// is created first because every PendingOrder read below goes through it.
        /// </summary>
        private async Task<bool> InitializeContexts(long orderId, IPublicCancellationToken cancellationToken)
        {
            IContext<IOrder> context = await _orderRepositoryContextFactory.CreateAsync(orderId, cancellationToken);

            if (context == null)
            {
                return false;
            }

            _pendingOrderContextWatcher = _repositoryContextWatcherFactory.CreateForOrder(context);
            _pendingOrderContextWatcher.ItemNotFound += OnPendingOrderNotFound;

            // The symbol context is looked up by the order's symbol name; its ValueChanged
            // replaces the quotes view model.
            _symbolContext = await _symbolContextFactoryWithoutLifetimeScope.CreateForSomeSymbolAsync(PendingOrder.Symbol.Name, cancellationToken);
            _symbolContext.ValueChanged += OnSymbolContextValueChanged;

            _symbolContextWatcher = _symbolContextWatcherFactory.Create(_symbolContext);
            _symbolContextWatcher.ItemNotFound += OnSymbolNotFound;

            // Trade side, size and comment start from the order's current values; the size uses
            // DefaultOrderSizeGroup.None.
            _tradeSideContext = _contextFactory.CreateTradeSideContext(PendingOrder.TradeSide);
            // Entry price starts as an EntryPrice with a null value; the stop loss, take profit
            // and expiry contexts are created without any order data, and the child view models
            // get the order context separately.
            _entryPriceContext = _contextFactory.CreateEntryPriceContext(new EntryPrice(null));
            _sizeContext = _contextFactory.CreateSizeContext(PendingOrder.SubmittedSize, DefaultOrderSizeGroup.None);
            _stopLossContext = _contextFactory.CreateStopLossContext();
            _takeProfitContext = _contextFactory.CreateTakeProfitContext();
            _orderExpiryContext = _contextFactory.CreateOrderExpiryContext();
            _commentContext = _contextFactory.CreateCommentContext(PendingOrder.Comment);
            DigitsInfoViewModel = _digitsInfoValueSourceFactory.Create(_symbolContext).ToThreadSafeViewModel();

            return true;
        }

        /// <summary>
        /// Each child view model gets the live order context, to read the original values, together
        /// with the editable contexts it writes. The child properties are auto-properties with
        /// private setters, so RaiseAllPropertiesChanged at the end is what announces them to
        /// bindings.
        /// </summary>
        private void InitializeViewModels()
        {
            var symbol = _symbolContext.Value;

            SizeViewModelWithDescription = _sizeViewModelWithDescriptionFactory.Create(_sizeContext, _symbolContext);
            SymbolQuotesViewModel = _symbolQuotesViewModelFactory.Create(symbol);
            DailyChange = _dailyChangeValueSourceFactory.Create(symbol);
            ChangeHighLowDescriptionViewModel = _symbolDailyChangeHighLowDescriptionContextValueSourceFactory.Create(_symbolContext).ToThreadSafeViewModel();
            EntryPriceViewModel = _modifyOrderEntryPriceViewModelFactory.Create(_pendingOrderContextWatcher.Context, _tradeSideContext, _symbolContext, _entryPriceContext);
            TakeProfitViewModel = _modifyOrderTakeProfitViewModelFactory.Create(_pendingOrderContextWatcher.Context,_symbolContext, _sizeContext, _tradeSideContext, _entryPriceContext, _takeProfitContext);
            StopLossViewModel = _modifyOrderStopLossViewModelFactory.Create(_pendingOrderContextWatcher.Context, _symbolContext, _tradeSideContext, _entryPriceContext, _sizeContext, _stopLossContext);
            ExpiryViewModel = _modifyOrderExpiryViewModelFactory.Create(_pendingOrderContextWatcher.Context, _orderExpiryContext);

            _childViewModelsHasChangesAggregator = _hasChangesAggregatorFactory.Create(EntryPriceViewModel, TakeProfitViewModel, StopLossViewModel, ExpiryViewModel);
            _childViewModelsHasChangesAggregator.HasChangesChanged += OnChildViewModelHasChangesChanged;

            // Derived from the entry price view model's type rather than PendingOrder.OrderType;
            // for example a StopLimit order gives IsStopOrStopLimitOrder true and HasLimitRange
            // true, while a Limit order gives false for both.
            IsStopOrStopLimitOrder = EntryPriceViewModel.PendingOrderType == PendingOrderType.Stop ||
                                     EntryPriceViewModel.PendingOrderType == PendingOrderType.StopLimit;

            // A null slippage on the order becomes 0 in the editable field.
            LimitRange = PendingOrder.SlippageInPips ?? 0;
            HasLimitRange = EntryPriceViewModel.PendingOrderType == PendingOrderType.StopLimit;

            // Registers the children with the base validation, so their errors count toward
            // HasErrors and trigger OnErrorsChanged.
            AddChildrenForValidation(SizeViewModelWithDescription, EntryPriceViewModel, StopLossViewModel, TakeProfitViewModel, ExpiryViewModel);

            // Computed after EntryPriceViewModel exists because the description includes its
            // price; it is not recalculated when the size or entry price is edited later.
            OrderDescription = CalculateOrderDescription();
            
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Any child gaining or losing changes can flip HasAnyChanges, so ModifyCommand is
        /// re-queried.
        /// </summary>
        private void OnChildViewModelHasChangesChanged()
        {
            ModifyCommand.RaiseCanExecuteChanged();
        }

        private void OnSymbolNotFound()
        {
            CloseScreen();
        }

        /// <summary>
        /// Every exit path (missing order, missing symbol, cancel, modify, failed initialization)
        /// closes through the navigation service here.
        /// </summary>
        private void CloseScreen()
        {
            _navigationService.TryDisposeAndClose(this);
        }

        /// <summary>
        /// Only the quotes view model is rebuilt for a new symbol value; the SymbolQuotesViewModel
        /// setter disposes the replaced one.
        /// </summary>
        private void OnSymbolContextValueChanged()
        {
            SymbolQuotesViewModel = _symbolQuotesViewModelFactory.Create(_symbolContext.Value);
        }

        /// <summary>
        /// Both commands depend on the symbol status flags, so both are re-queried when the status
        /// changes.
        /// </summary>
        private void OnSymbolStatusValueSourceInvalidated()
        {
            CancelCommand.RaiseCanExecuteChanged();
            ModifyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Produces two lines: a header with the order id, then side, localized order type,
        /// formatted current size, symbol name and entry price. The trade side uses its enum
        /// ToString, while the order type uses ToLocalizedString.
        /// </summary>
        private string CalculateOrderDescription()
        {
            string lotText = _sizeFormatter.Format(Size, PendingOrder.Symbol);
            string tradeSideText = PendingOrder.TradeSide.ToString();
            string orderTypeText = PendingOrder.OrderType.ToLocalizedString();
            string orderIdText = string.Format(MobileStrings.ModifyPendingOrder_OrderIdHeader, PendingOrder.Id);
            var orderDescription = string.Format(MobileStrings.ModifyPendingOrder_OrderDescriptionString, tradeSideText, orderTypeText, lotText, PendingOrder.Symbol.Name, EntryPriceViewModel?.Price);

            return orderIdText + Environment.NewLine + orderDescription;
        }

        private void OnConnectionIsReadyChanged()
        {
            ModifyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Checks run from cheapest to most specific: validation errors, then server readiness,
        /// then the symbol status, which must be explicitly true so a missing source or status also
        /// blocks modification, and finally whether anything was edited.
        /// </summary>
        private bool CanModify()
        {
            if (HasErrors)
            {
                return false;
            }

            if (!_serverConnectionStatusProvider.IsReady)
            {
                return false;
            }

            if (_symbolStatusValueSource?.Value?.IsPendingOrderModificationAllowed != true)
            {
                return false;
            }

            return HasAnyChanges();
        }

        /// <summary>
        /// Returns false until all four child view models exist, then true if any single value
        /// differs. For example, with only the stop loss edited, the size and limit range match and
        /// only StopLossViewModel.HasChanges is true, so the result is true; for a non-StopLimit
        /// order, LimitRange is ignored whatever its value.
        /// </summary>
        private bool HasAnyChanges()
        {
            if (EntryPriceViewModel == null
                || ExpiryViewModel == null
                || TakeProfitViewModel == null
                || StopLossViewModel == null)
            {
                return false;
            }

            if (_sizeContext.Value == PendingOrder.SubmittedSize
                && (!HasLimitRange || LimitRange == PendingOrder.SlippageInPips)
                && !EntryPriceViewModel.HasChanges
                && !ExpiryViewModel.HasChanges
                && !TakeProfitViewModel.HasChanges
                && !StopLossViewModel.HasChanges)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The ItemNotFound handler is detached first, so the order vanishing after cancellation
        /// does not also route through OnPendingOrderNotFound; CloseScreen runs right after the
        /// command is handed to the trading service.
        /// </summary>
        private void ExecuteCancel()
        {
            if (_pendingOrderContextWatcher != null)
            {
                _pendingOrderContextWatcher.ItemNotFound -= OnPendingOrderNotFound;
            }

            ICancelOrderCommand cancelOrderCommand = _tradeCommandFactory.CancelOrderCommand(PendingOrder);
            _tradingCommandService.ExecuteCommandWithNotification(cancelOrderCommand);

            CloseScreen();
        }

        /// <summary>
        /// Unlike CanModify, cancelling ignores validation errors, connection readiness and edits:
        /// only the symbol status flag counts.
        /// </summary>
        private bool CanCancel()
        {
            return _symbolStatusValueSource?.Value?.IsPendingOrderCancelAllowed == true;
        }

        /// <summary>
        /// Builds the modify command from the edited state: the expiry is converted from user time
        /// to UTC only when enabled and is null otherwise, a disabled take profit passes null pips
        /// to FromRelativeTakeProfit, and the limit range is sent only when the stored order type
        /// is StopLimit.
        /// </summary>
        private void ExecuteModify()
        {
            DateTime? expiryDateTimeInUtc = ExpiryViewModel.IsEnabled
                ? _userTimeService.UserTimeToUtc(ExpiryViewModel.ExpiryDateTime)
                : null as DateTime?;

            // The entry price is converted to a Quote against the order's symbol.
            Quote entryPrice = EntryPriceViewModel.Price.Value.ToQuote(PendingOrder.Symbol);
            IStopLoss stopLoss = GetStopLossProtection();
            TakeProfitProtection? takeProfit = TakeProfitProtection.FromRelativeTakeProfit(TakeProfitViewModel.IsEnabled ? TakeProfitViewModel.PipsValue : null as decimal?);

            IModifyOrderCommand modifyOrderCommand = _orderCommandFactory.ModifyCommand(
                PendingOrder, 
                entryPrice, 
                EntryPriceViewModel.SelectedTriggerMethod.Value,
                Size,
                expiryDateTimeInUtc, 
                stopLoss,
                takeProfit,
                PendingOrder.OrderType == OrderType.StopLimit ? LimitRange : null as decimal?);

            _tradingCommandService.ExecuteCommandWithNotification(modifyOrderCommand);

            CloseScreen();
        }

        /// <summary>
        /// Returns null when stop loss is disabled; otherwise it passes the pips value through
        /// ToAbsDecimal, along with the trigger method and the trailing and guaranteed flags, to
        /// RelativeStopLoss.TryCreate and returns that result.
        /// </summary>
        private IStopLoss GetStopLossProtection()
        {
            if (!StopLossViewModel.IsEnabled)
            {
                return null;
            }

            return RelativeStopLoss.TryCreate(StopLossViewModel.PipsValue.ToAbsDecimal(), StopLossViewModel.SelectedTriggerMethod.Value, StopLossViewModel.IsTrailingStopLoss, StopLossViewModel.IsGuaranteedStopLoss);
        }

        /// <summary>
        /// Validation errors gate CanModify, so a change in errors re-queries ModifyCommand; the
        /// share item is refreshed as well, and before it exists the null-conditional skips it.
        /// </summary>
        protected override void OnErrorsChanged()
        {
            base.OnErrorsChanged();

            ModifyCommand.RaiseCanExecuteChanged();

            _shareOrderToolbarItemViewModel?.Refresh();
        }

        /// <summary>
        /// The order no longer exists in the repository, so there is nothing left to edit.
        /// </summary>
        private void OnPendingOrderNotFound()
        {
            CloseScreen();
        }

        /// <summary>
        /// Does nothing until InitializeAsync has created the share item. Afterwards the toolbar
        /// holds the share item only while the current broker configuration has
        /// IsSignalLinkEnabled, and an empty array otherwise.
        /// </summary>
        private void OnCurrentBrokerConfigurationChanged()
        {
	        if (_shareOrderToolbarItemViewModel == null)
	        {
		        return;
	        }
	        
            ToolbarItems = _brokerConfigurationRepository.CurrentBrokerConfiguration.IsSignalLinkEnabled
				? new [] { _shareOrderToolbarItemViewModel }
				: new IToolbarItemViewModel[0];
        }
        
        /// <summary>
        /// Must work after a partial initialization: fields set during InitializeAsync are
        /// null-checked or disposed with null-conditional calls, while the commands and _limitRange
        /// are created in the constructor and always exist. base.Dispose runs last.
        /// </summary>
        public override void Dispose()
        {
            if (_isOpenedFromFullScreenChart)
            {
                _openedFromFullScreenChartScreensService.NotifyScreenClosed(this);
            }
            
            _orderRepository.IsLoadingChanged -= OnOrderRepositoryIsLoadingChanged;
            _serverConnectionStatusProvider.IsReadyChanged -= OnConnectionIsReadyChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnCurrentBrokerConfigurationChanged;

            if (_pendingOrderContextWatcher != null)
            {
                _pendingOrderContextWatcher.ItemNotFound -= OnPendingOrderNotFound;
            }

            if (_symbolContext != null)
            {
                _symbolContext.ValueChanged -= OnSymbolContextValueChanged;
            }

            if (_symbolContextWatcher != null)
            {
                _symbolContextWatcher.ItemNotFound -= OnSymbolNotFound;
            }

            if (_symbolStatusValueSource != null)
            {
                _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
            }

            if (_childViewModelsHasChangesAggregator != null)
            {
                _childViewModelsHasChangesAggregator.HasChangesChanged -= OnChildViewModelHasChangesChanged;
            }

            // The chart selection is cleared only if it still points at this prototype, so a
            // selection made elsewhere in the meantime is kept.
            if (_orderPrototype != null)
            {
                _highlightedChartPriceScrollableItemsRepository.Remove(_orderPrototype);

                if (_tabletFullScreenChartContext.SelectedItem == _orderPrototype)
                {
                    _tabletFullScreenChartContext.UnselectItemsFor(PendingOrder.Symbol);
                }

                _orderPrototype.Dispose();
            }

            CancelCommand.Dispose();
            ModifyCommand.Dispose();
            _limitRange.Dispose();
            _symbolStatusValueSource?.Dispose();
            _childViewModelsHasChangesAggregator?.Dispose();
            DailyChange?.Dispose();
            EntryPriceViewModel?.Dispose();
            StopLossViewModel?.Dispose();
            TakeProfitViewModel?.Dispose();
            ExpiryViewModel?.Dispose();
            SymbolQuotesViewModel?.Dispose();
            ChangeHighLowDescriptionViewModel?.Dispose();
            SizeViewModelWithDescription?.Dispose();
            DigitsInfoViewModel?.Dispose();
            _orderExpiryContext?.Dispose();
            _symbolContextWatcher?.Dispose();
            _pendingOrderContextWatcher?.Dispose();
            _shareOrderToolbarItemViewModel?.Dispose();
            
            base.Dispose();
        }
	}
}
