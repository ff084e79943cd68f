/*
 * Holds the order entry and child view models shared by the new-order tabs. The entry lives in
 * context objects passed in from outside, and the pieces that depend on the symbol are built on
 * demand. The constructor builds the view models that track the symbol context on their own and
 * subscribes to symbol, trade side, symbol status and server readiness events.
 * RecreateSymbolDependentViewModels replaces quotes, daily change, the protection editors and the
 * spot subscription, on the first call from a derived constructor and again on every symbol
 * change. Derived tabs supply protection editors, commands and titles through abstract members and
 * react to changes through the virtual hooks. Dispose detaches every handler before it disposes
 * what the tab owns.
 */
using System;
using System.Collections.Generic;
using Core.Binding.Core;
using Core.Container;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using ISymbolStatusValueSource = Mobile.ViewModels.Symbols.Status.ISymbolStatusValueSource;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// Shared part of the new-order tabs. The tabs share the order contexts (side, symbol, size,
    /// comment, entry price, protections), so switching tabs keeps what the user entered.
    /// Everything built for one symbol (quotes, daily change, stop loss and take profit editors,
    /// the spot subscription) is rebuilt by RecreateSymbolDependentViewModels when the symbol
    /// changes; a derived tab calls it once its own fields are set, because the protection
    /// editors come from its overrides.
    /// </summary>
    public abstract class NewOrderBaseTabViewModel : ViewModelWithPropagatedValidation, INewOrderTabViewModel
    {
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> _dailyChangeValueSourceFactory;
        /// <summary>
        /// Seeded from the symbol's short-selling flag at construction and rewritten by
        /// HandleCanSellChanged, which passes the name of the IsSellEnabled property it backs.
        /// </summary>
        private readonly IMobileThreadSafeField<bool> _isSellEnabled;
        private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly IThreadSafeSymbolQuotesViewModelFactory _symbolQuotesViewModelFactory;

        /// <summary>
        /// Null while the server is not ready or before the first subscribe. Each
        /// SubscribeToSpotQuotes call unsubscribes the previous value before replacing it.
        /// </summary>
        private ISubscription? _spotQuotesSubscription;

        /// <summary>
        /// The constructor does not build the symbol-dependent view models. SymbolQuotesViewModel,
        /// DailyChange, TakeProfitViewModel and StopLossViewModel stay null until a derived
        /// constructor calls RecreateSymbolDependentViewModels. stopLossContext is only handed to
        /// the size and margin factory here and is not kept.
        /// </summary>
        protected NewOrderBaseTabViewModel(
            IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IStopLossContext stopLossContext,
            ICommentContext commentContext,
            IEntryPriceContext entryPriceContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IFactory<ISymbolContext, ISymbolSelectorViewModel> symbolSelectorViewModelFactory,
            ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
            IThreadSafeSymbolQuotesViewModelFactory symbolQuotesViewModelFactory,
            IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory,
            IFactory<IValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSourceViewModel> dailyChangeValueSourceFactory,
            IServerCommunicator serverCommunicator,
            IAbstractValidator validator,
            ISizeWithExpectedMarginViewModelFactory sizeWithExpectedMarginViewModelFactory,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            IFactory<ISymbolContext, ISymbolDailyChangeHighLowDescriptionContextValueSource> symbolDailyChangeHighLowDescriptionValueSourceFactory,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IValidationAdapterFactory validationAdapterFactory)
            : base(validator, validationAdapterFactory)
        {
            TradeSideContext = tradeSideContext;
            SymbolContext = symbolContext;
            SizeContext = sizeContext;
            CommentContext = commentContext;
            EntryPriceContext = entryPriceContext;
            _spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            _symbolQuotesViewModelFactory = symbolQuotesViewModelFactory;
            _priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
            _dailyChangeValueSourceFactory = dailyChangeValueSourceFactory;
            _serverCommunicator = serverCommunicator;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;

            // Reads symbolContext.Value directly, so the symbol context must already hold a symbol
            // when the tab is constructed.
            _isSellEnabled = MobileThreadSafeFields.CreateMutable<bool>(this, symbolContext.Value.IsShortSellingEnabled);

            // These follow the symbol context themselves, so they are built once.
            SymbolSelectorViewModel = symbolSelectorViewModelFactory.Create(symbolContext);
            DigitsInfoViewModel = digitsInfoValueSourceFactory.Create(symbolContext).ToThreadSafeViewModel();
            SymbolStatusContextValueSource = symbolStatusValueSourceFactory.Create(symbolContext);
            ChangeHighLowDescriptionViewModel = symbolDailyChangeHighLowDescriptionValueSourceFactory
                .Create(symbolContext).ToThreadSafeViewModel<string>();
            SizeWithExpectedMarginViewModel = sizeWithExpectedMarginViewModelFactory.Create(symbolContext, sizeContext,
                tradeSideContext, stopLossContext);
            // The size and margin view model is registered as a validation child for the lifetime
            // of the tab, unlike the protection editors, which are removed and re-added on each
            // rebuild.
            AddChildrenForValidation(SizeWithExpectedMarginViewModel);

            // Each subscription below is removed in Dispose. A handler left attached would keep
            // this tab reachable from the shared contexts and server communicator.
            SymbolContext.ValueChanged += OnSymbolContextValueChanged;
            SymbolContext.Updated += SymbolOnUpdated;
            TradeSideContext.ValueChanged += OnTradeSideContextValueChanged;
            SymbolStatusContextValueSource.Invalidated += OnSymbolStatusChanged;
            // Fires whether the server becomes ready or stops being ready. SubscribeToSpotQuotes
            // handles both cases by reading IsReady itself.
            _serverCommunicator.IsReadyChanged += SubscribeToSpotQuotes;
        }

        protected IContext<TradeSide> TradeSideContext { get; }

        protected ISymbolContext SymbolContext { get; }

        protected ISizeContext SizeContext { get; }

        protected ICommentContext CommentContext { get; }

        protected IEntryPriceContext EntryPriceContext { get; }

        protected ISymbolStatusValueSource SymbolStatusContextValueSource { get; }

        /// <summary>
        /// Set by OnActivated and cleared by OnDeactivated. A derived Dispose uses it to undo
        /// activation work only when the tab is still active.
        /// </summary>
        protected bool IsActivated { get; private set; }

        public IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }

        public ISymbolSelectorViewModel SymbolSelectorViewModel { get; }

        public ISizeWithExpectedMarginViewModel SizeWithExpectedMarginViewModel { get; }

        public IThreadSafeValueSourceViewModel<string> ChangeHighLowDescriptionViewModel { get; }

        /// <summary>
        /// Null until RecreateSymbolDependentViewModels first runs. It is replaced with a new
        /// instance on every symbol change, which is why it has a private setter and a change
        /// notification.
        /// </summary>
        public IMobileSymbolQuotesViewModel SymbolQuotesViewModel { get; private set; }

        public IDailyChangeValueSourceViewModel DailyChange { get; private set; }

        public ISymbolTakeProfitViewModel TakeProfitViewModel { get; private set; }

        public ISymbolStopLossViewModel StopLossViewModel { get; private set; }

        /// <summary>
        /// The setter only writes to the shared context. PropertyChanged for TradeSide is raised
        /// from OnTradeSideContextValueChanged once the context reports the change, so a change
        /// made from another tab also updates this one.
        /// </summary>
        public TradeSide TradeSide
        {
            get => TradeSideContext.Value;
            set => TradeSideContext.Value = value;
        }

        public string Comment
        {
            get => CommentContext.Value;
            // Unlike TradeSide, the comment setter raises PropertyChanged itself, because no
            // comment-context event is subscribed here.
            set
            {
                CommentContext.Value = value;
                RaisePropertyChanged(nameof(Comment));
            }
        }

        public int CommentMaxLength => MobileConstants.MaximumCommentLengthForCreateOrder;

        public bool IsSellEnabled => _isSellEnabled.Get();

        public virtual string CreateOrderButtonTitle => _brokerSpecificStringsProvider.NewOrderButtonTitle;

        /// <summary>
        /// A get-only, non-virtual property initialised to an empty array, so these tabs always
        /// expose no toolbar items.
        /// </summary>
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } =
            Array.Empty<IToolbarItemViewModel>();

        public abstract bool IsShareOrderEnabled { get; }

        public abstract IMobileCommand? ShareOrderCommand { get; }

        public abstract string? TabInfoMessage { get; }

        public abstract INavigationCommand PlaceOrderCommand { get; }

        public abstract IThreadSafeValueSourceViewModel<string> PlaceOrderButtonDescriptionViewModel { get; }

        public abstract CreateOrderTabKind TabKind { get; }

        public abstract string Title { get; }

        public abstract string AnalyticScreenId { get; }

        /// <summary>
        /// Asks the base class to refresh validation errors once, so they reflect the initial
        /// context values before any edit.
        /// </summary>
        public void Initialize()
        {
            RefreshErrors();
        }

        public virtual void OnActivated()
        {
            IsActivated = true;
        }

        public virtual void OnDeactivated()
        {
            IsActivated = false;
        }

        /// <summary>
        /// Called from RecreateSymbolDependentViewModels, which first runs inside a derived
        /// constructor. An override may therefore only read fields the derived constructor has
        /// already assigned.
        /// </summary>
        protected abstract ISymbolTakeProfitViewModel CreateTakeProfitViewModel();

        protected abstract ISymbolStopLossViewModel CreateStopLossViewModel();

        /// <summary>
        /// Disposes what was built for the previous symbol and builds it for the current one. The
        /// protection editors take part in this tab's validation.
        /// </summary>
        protected void RecreateSymbolDependentViewModels()
        {
            // On the first call all four properties are null, and the null-conditional disposals
            // and type checks make this a no-op.
            DisposeSymbolDependentViewModels();

            var symbol = SymbolContext.Value;

            SymbolQuotesViewModel = _symbolQuotesViewModelFactory.Create(symbol);
            // The daily change view model wraps a price-deviation source created for this exact
            // symbol, so it has to be rebuilt when the symbol is replaced.
            DailyChange = _dailyChangeValueSourceFactory.Create(_priceDeviationValueSourceFactory.CreateDailyChange(symbol));
            TakeProfitViewModel = CreateTakeProfitViewModel();
            StopLossViewModel = CreateStopLossViewModel();
            // Runs after both protection editors exist. Only an editor that implements
            // IViewModelWithValidation is added, and the dispose step removes the same ones before
            // the next rebuild.
            AddProtectionsForValidation();
            // Moves the spot subscription to the new symbol. The previous subscription is
            // unsubscribed inside the call.
            SubscribeToSpotQuotes();

            // Notifications are raised only after all four properties hold their new instances, so
            // a binding never sees a mix of old and new symbol view models.
            RaisePropertyChanged(nameof(SymbolQuotesViewModel));
            RaisePropertyChanged(nameof(DailyChange));
            RaisePropertyChanged(nameof(TakeProfitViewModel));
            RaisePropertyChanged(nameof(StopLossViewModel));
        }

        /// <summary>
        /// Hook that runs after the rebuild on a symbol change, so an override already sees the new
        /// symbol's view models.
        /// </summary>
        protected virtual void AfterSymbolChanged()
        {
        }

        /// <summary>
        /// Handles the Updated event, which reports a change to the current symbol rather than a
        /// different symbol, so nothing is rebuilt and only the short-selling flag is read again.
        /// </summary>
        protected virtual void SymbolOnUpdated()
        {
            HandleCanSellChanged();
        }

        /// <summary>
        /// Selling needs the symbol to allow short selling; read again after every symbol change
        /// or update.
        /// </summary>
        protected virtual void HandleCanSellChanged()
        {
            _isSellEnabled.Set(SymbolContext.Value.IsShortSellingEnabled, nameof(IsSellEnabled));
        }

        protected virtual void OnSymbolStatusChanged()
        {
        }

        protected virtual void OnTradeSideContextValueChanged()
        {
            RaisePropertyChanged(nameof(TradeSide));
        }

        /// <summary>
        /// The rebuild must come before AfterSymbolChanged, because derived overrides of that hook
        /// rely on the fresh view models and flags.
        /// </summary>
        private void OnSymbolContextValueChanged()
        {
            RecreateSymbolDependentViewModels();
            AfterSymbolChanged();
        }

        /// <summary>
        /// Spot quotes are requested while the server is ready; a reconnection requests them
        /// again for the current symbol.
        /// </summary>
        private void SubscribeToSpotQuotes()
        {
            // Example: the server stops being ready, so the old subscription is dropped and the
            // field becomes null. When the server is ready again, a new subscription is made for
            // whatever symbol is current at that moment.
            _spotQuotesSubscription?.Unsubscribe();
            _spotQuotesSubscription = _serverCommunicator.IsReady
                ? _spotQuoteSubscriptionManager.SubscribeToSymbols(new[] { SymbolContext.Value })
                : null;
        }

        private void AddProtectionsForValidation()
        {
            if (TakeProfitViewModel is IViewModelWithValidation takeProfit)
            {
                AddChildrenForValidation(takeProfit);
            }

            if (StopLossViewModel is IViewModelWithValidation stopLoss)
            {
                AddChildrenForValidation(stopLoss);
            }
        }

        /// <summary>
        /// Protection editors leave validation before they are disposed, so validation never reads
        /// an editor that has already been disposed. The properties still hold the disposed
        /// instances until the caller replaces them.
        /// </summary>
        private void DisposeSymbolDependentViewModels()
        {
            if (TakeProfitViewModel is IViewModelWithValidation takeProfit)
            {
                RemoveChildrenFromValidation(takeProfit);
            }

            if (StopLossViewModel is IViewModelWithValidation stopLoss)
            {
                RemoveChildrenFromValidation(stopLoss);
            }

            SymbolQuotesViewModel?.Dispose();
            DailyChange?.Dispose();
            TakeProfitViewModel?.Dispose();
            StopLossViewModel?.Dispose();
        }

        /// <summary>
        /// Handlers are detached first so that no symbol or readiness event can rebuild view models
        /// or resubscribe during teardown. The base Dispose runs last.
        /// </summary>
        public override void Dispose()
        {
            SymbolContext.ValueChanged -= OnSymbolContextValueChanged;
            SymbolContext.Updated -= SymbolOnUpdated;
            TradeSideContext.ValueChanged -= OnTradeSideContextValueChanged;
            SymbolStatusContextValueSource.Invalidated -= OnSymbolStatusChanged;
            _serverCommunicator.IsReadyChanged -= SubscribeToSpotQuotes;

            // Drops the spot subscription directly, because the symbol-dependent cleanup below
            // does not touch it.
            _spotQuotesSubscription?.Unsubscribe();
            DisposeSymbolDependentViewModels();
            SymbolSelectorViewModel.Dispose();
            DigitsInfoViewModel.Dispose();
            ChangeHighLowDescriptionViewModel.Dispose();
            SymbolStatusContextValueSource.Dispose();
            SizeWithExpectedMarginViewModel.Dispose();
            _isSellEnabled.Dispose();

            base.Dispose();
        }
    }
}
