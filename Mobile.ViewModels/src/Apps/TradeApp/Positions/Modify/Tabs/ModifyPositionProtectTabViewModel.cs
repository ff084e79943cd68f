/*
 * Backs the tab for editing an open position's stop-loss and take-profit. The constructor builds
 * the two protection child view models and a chart prototype, all sharing the same stop-loss and
 * take-profit contexts, seeds the children from the position, and subscribes to connection,
 * position, symbol and broker-configuration events. Every child property change is copied into the
 * position context view model and schedules a refresh of ModifyCommand and StickyButtonState, both
 * driven by CanModify. Modify builds a command from the enabled protections, runs it, records
 * analytics and closes the screen when this tab is on top. Activation toggles chart highlighting
 * of the prototype, and Dispose removes the handlers and disposes the owned children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Parameters;
using Mobile.Domain.Protection;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Modify;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Orders.Factories;
using Mobile.ViewModels.Orders.Modify.Position;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;
using IContextFactory = Mobile.ViewModels.Symbols.Trade.IContextFactory;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public sealed class ModifyPositionProtectTabViewModel : ViewModelWithPropagatedValidation,
        IModifyPositionProtectTabViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ModifyPositionProtectTabViewModel));
        private readonly IAnalyticService _analyticService;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly ICloseScreenService _closeScreenService;
        private readonly IServerConnectionStatusProvider _connectionStatusProvider;
        private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IOrderCommandFactory _orderCommandFactory;
        /// <summary>
        /// Created once. LoadProtections picks the option whose value equals the position's
        /// stop-loss trigger method, and Dispose disposes all of them.
        /// </summary>
        private readonly IListOptionViewModelWithValue<OrderTriggerMethod>[] _orderTriggerMethodViewModels;
        private readonly IPositionContext _positionContext;
        private readonly IPositionContextViewModel _positionContextViewModel;
        /// <summary>
        /// Built from the position with the same stop-loss and take-profit contexts that are handed
        /// to the child view models. It is added to or removed from the chart highlight on
        /// activation and deactivation.
        /// </summary>
        private readonly IExistingPositionPrototype _positionPrototype;
        private readonly ISharePositionToolbarItemViewModel _sharePositionToolbarItemViewModel;
        private readonly ICalculatedField<StickyButtonState> _stickyButtonStateField;
        private readonly ISymbolContext _symbolContext;
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        private readonly ITopViewModelService _topViewModelService;
        private readonly TradeSide _tradeSide;
        private readonly ITradingCommandService _tradingCommandService;
        /// <summary>
        /// Records whether the prototype is currently highlighted, so Dispose unhighlights it only
        /// when OnActivated has run without a matching OnDeactivated.
        /// </summary>
        private bool _isActivated;

        /// <summary>
        /// Starts empty and is replaced in the constructor by OnCurrentBrokerConfigurationChanged.
        /// </summary>
        private IReadOnlyCollection<IToolbarItemViewModel> _tabToolbarItemViewModelCollection =
            Array.Empty<IToolbarItemViewModel>();

        public ModifyPositionProtectTabViewModel(IPositionContext positionContext,
            IPositionContextViewModel positionContextViewModel,
            IContext<TradeSide> tradeSideContext,
            ISymbolInfoContextViewModel symbolInfoContextViewModel,
            ITradingCommandService tradingCommandService,
            ICloseScreenService closeScreenService,
            IServerConnectionStatusProvider connectionStatusProvider,
            IModifyPositionStopLossViewModelFactory stopLossViewModelFactory,
            IModifyPositionTakeProfitViewModelFactory takeProfitViewModelFactory,
            IOrderCommandFactory orderCommandFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            ISymbolContext symbolContext,
            IPrivateCancellationTokenFactory cancellationTokenFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAnalyticService analyticService,
            IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
            IOrderTriggerMethodViewModelsFactory orderTriggerMethodViewModelsFactory,
            ITopViewModelService topViewModelService,
            IExistingPositionPrototypeFactory existingPositionPrototypeFactory,
            IContextFactory contextFactory,
            IValidationAdapterFactory validationAdapterFactory,
            IFactory<IPositionContextViewModel, ISharePositionToolbarItemViewModel>
                sharePositionToolbarItemViewModelFactory,
            IBrokerConfigurationRepository brokerConfigurationRepository)
            : base(validationAdapterFactory)
        {
            _positionContext = positionContext;
            _positionContextViewModel = positionContextViewModel;
            SymbolInfoViewModel = symbolInfoContextViewModel;
            _tradingCommandService = tradingCommandService;
            _closeScreenService = closeScreenService;
            _connectionStatusProvider = connectionStatusProvider;
            _orderCommandFactory = orderCommandFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _symbolContext = symbolContext;
            _analyticService = analyticService;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _topViewModelService = topViewModelService;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _orderTriggerMethodViewModels = orderTriggerMethodViewModelsFactory.CreateAll();

            // These two context instances go both to the prototype and to the child view model
            // factories, which is what ties the chart item to the edited values.
            var stopLossContext = contextFactory.CreateStopLossContext();
            var takeProfitContext = contextFactory.CreateTakeProfitContext();
            _positionPrototype =
                existingPositionPrototypeFactory.Create(_positionContext.Value, stopLossContext, takeProfitContext);

            StopLossViewModel =
                stopLossViewModelFactory.Create(_symbolContext, tradeSideContext, positionContext, stopLossContext);
            TakeProfitViewModel =
                takeProfitViewModelFactory.Create(_symbolContext, tradeSideContext, positionContext, takeProfitContext);
            ModifyCommand = mobileRelayCommandFactory.Create(Modify, CanModify, true);
            _sharePositionToolbarItemViewModel = sharePositionToolbarItemViewModelFactory.Create(positionContextViewModel);

            // Each subscription here has a matching unsubscription in Dispose.
            _connectionStatusProvider.IsReadyChanged += OnConnectionIsReadyChanged;
            StopLossViewModel.PropertyChanged += OnProtectionPropertyChanged;
            TakeProfitViewModel.PropertyChanged += OnProtectionPropertyChanged;
            _positionContext.ValueChanged += PositionChanged;
            _positionContext.PositionUpdated += PositionChanged;
            CurrentSymbolModel.Updated += CurrentSymbolModelOnUpdated;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnCurrentBrokerConfigurationChanged;

            // Created before LoadProtections runs, because setting child properties there raises
            // PropertyChanged, and OnProtectionPropertyChanged passes this token to the
            // dispatcher.
            _cancellationToken = cancellationTokenFactory.Create();

            // Read once. It is used only for the analytics event in Modify.
            _tradeSide = tradeSideContext.Value;
            // Its value comes from CalculateStickyButtonState and is recomputed only when
            // RaiseModifyCommandAndStickyButtonState calls Refresh.
            _stickyButtonStateField =
                CalculatedFields.CreateCalculatedField<StickyButtonState>(this,
                    nameof(StickyButtonState),
                    CalculateStickyButtonState);
            AddChildrenForValidation(StopLossViewModel, TakeProfitViewModel);

            // Must come after the subscriptions, token and calculated field exist, since it sets
            // child properties and thereby triggers OnProtectionPropertyChanged. The broker
            // handler is then called once directly to set the initial toolbar items.
            LoadProtections();
            OnCurrentBrokerConfigurationChanged();

            _logger.Info("Created");
        }

        private IPosition Position => _positionContext.Value;

        /// <summary>
        /// True when take-profit was switched on or off, or when its price differs from the
        /// position's existing value.
        /// </summary>
        private bool IsTakeProfitChanged => IsProtectionChanged(Position.TakeProfit, TakeProfitViewModel);

        /// <summary>
        /// Besides the on/off and price check, an existing stop-loss also counts as changed when
        /// guaranteed, trailing or trigger method differ. For example, a position stop at 1.1000
        /// and a view model enabled at 1.1000 with trailing newly turned on gives true. With no
        /// stop on the position, those flags are ignored.
        /// </summary>
        private bool IsStopLossChanged
        {
            get
            {
                if (IsProtectionChanged(Position.StopLoss, StopLossViewModel))
                {
                    return true;
                }

                return Position.StopLoss != null &&
                       ((Position.IsGuaranteedStopLoss != StopLossViewModel.IsGuaranteedStopLoss) ||
                        (Position.IsStopLossTrailing != StopLossViewModel.IsTrailingStopLoss) ||
                        (Position.StopLossTriggerMethod != StopLossViewModel.SelectedTriggerMethod.Value));
            }
        }

        private ISymbol CurrentSymbolModel => _symbolContext.Value;

        public StickyButtonState StickyButtonState => _stickyButtonStateField.Value;

        public IMobileCommand ModifyCommand { get; }

        public IModifyPositionStopLossViewModel StopLossViewModel { get; }

        public IModifyPositionTakeProfitViewModel TakeProfitViewModel { get; }

        public string AnalyticScreenId => "ModifyPositionProtect";

        public string Title => MobileStrings.Protect;

        public ISymbolInfoContextViewModel SymbolInfoViewModel { get; }

        public decimal EntryPrice => Position.EntryPrice;

        public string? TabInfoMessage => null;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection
        {
            get => _tabToolbarItemViewModelCollection;
            // Raises ToolbarItemsChanged on every assignment, even when the same collection is set
            // again.
            private set
            {
                _tabToolbarItemViewModelCollection = value;
                ToolbarItemsChanged.Raise();
            }
        }

        public event Action ToolbarItemsChanged;

        /// <summary>
        /// Called by the tab host. The flag is set first so Dispose knows a highlight is
        /// outstanding.
        /// </summary>
        public void OnActivated()
        {
            _isActivated = true;
            HighlightPositionPrototype();
        }

        public void OnDeactivated()
        {
            _isActivated = false;
            UnhighlightPositionPrototype();
        }

        private void OnCurrentBrokerConfigurationChanged()
        {
            // The share item is offered only while the current broker configuration enables signal
            // link. Otherwise the tab shows no toolbar items.
            TabToolbarItemViewModelCollection = _brokerConfigurationRepository.CurrentBrokerConfiguration.IsSignalLinkEnabled
                ? new IToolbarItemViewModel[] { _sharePositionToolbarItemViewModel }
                : Array.Empty<IToolbarItemViewModel>();
        }

        /// <summary>
        /// Adds the prototype to the highlighted chart items and selects it on the tablet
        /// full-screen chart for the position's symbol.
        /// </summary>
        private void HighlightPositionPrototype()
        {
            _highlightedChartPriceScrollableItemsRepository.Add(_positionPrototype);
            _tabletFullScreenChartContext.SelectItem(Position.Symbol, _positionPrototype);
        }

        private void UnhighlightPositionPrototype()
        {
            _highlightedChartPriceScrollableItemsRepository.Remove(_positionPrototype);
            // Clears every selected item for the symbol on the tablet chart, not only this
            // prototype.
            _tabletFullScreenChartContext.UnselectItemsFor(Position.Symbol);
        }

        /// <summary>
        /// Returns EnabledBuy whenever modification is possible, regardless of the position's trade
        /// side.
        /// </summary>
        private StickyButtonState CalculateStickyButtonState()
        {
            if (!CanModify())
            {
                return StickyButtonState.Disabled;
            }

            return StickyButtonState.EnabledBuy;
        }

        private void CurrentSymbolModelOnUpdated()
        {
            RaiseModifyCommandAndStickyButtonState();
        }

        /// <summary>
        /// Handles any property change of either child, not only price. It writes the price to the
        /// position context view model when that protection is enabled and null otherwise. The
        /// command refresh is queued on the main thread at Render priority and is dropped once
        /// Dispose cancels the token.
        /// </summary>
        private void OnProtectionPropertyChanged(object? sender, PropertyChangedEventArgs eventArgs)
        {
            _positionContextViewModel.StopLoss = StopLossViewModel.IsEnabled ? StopLossViewModel.Price : null;
            _positionContextViewModel.TakeProfit = TakeProfitViewModel.IsEnabled ? TakeProfitViewModel.Price : null;

            _mainThreadDispatcher.ExecuteAsync(RaiseModifyCommandAndStickyButtonState,
                DispatcherPriority.Render,
                _cancellationToken.PublicToken);
        }

        /// <summary>
        /// Copies the position's protections into the children. When the position has no stop-loss
        /// or take-profit, only IsEnabled is cleared and the child's other values are left as they
        /// were. The trigger-method lookup uses First, so the option list must contain the
        /// position's method.
        /// </summary>
        private void LoadProtections()
        {
            if (Position.StopLoss != null)
            {
                StopLossViewModel.IsEnabled = true;
                StopLossViewModel.Price = Position.StopLoss.Value;
                if (Position.StopLossTriggerMethod != null)
                {
                    StopLossViewModel.SelectedTriggerMethod = _orderTriggerMethodViewModels.First(m =>
                        m.Value == Position.StopLossTriggerMethod);
                }

                StopLossViewModel.IsGuaranteedStopLoss = Position.IsGuaranteedStopLoss;
                StopLossViewModel.IsTrailingStopLoss = Position.IsStopLossTrailing;
            }
            else
            {
                StopLossViewModel.IsEnabled = false;
            }

            if (Position.TakeProfit != null)
            {
                TakeProfitViewModel.IsEnabled = true;
                TakeProfitViewModel.Price = Position.TakeProfit.Value;
            }
            else
            {
                TakeProfitViewModel.IsEnabled = false;
            }
        }

        private void OnConnectionIsReadyChanged()
        {
            RaiseModifyCommandAndStickyButtonState();
        }

        /// <summary>
        /// Re-evaluates CanModify for both the command's enabled state and the sticky button.
        /// </summary>
        private void RaiseModifyCommandAndStickyButtonState()
        {
            ModifyCommand.RaiseCanExecuteChanged();
            _stickyButtonStateField.Refresh();
        }

        /// <summary>
        /// Mirrors the current HasErrors into the position context view model and refreshes modify
        /// availability, since CanModify depends on HasErrors.
        /// </summary>
        protected override void OnErrorsChanged()
        {
            base.OnErrorsChanged();
            _positionContextViewModel.IsProtectionHasErrors = HasErrors;

            RaiseModifyCommandAndStickyButtonState();
        }

        /// <summary>
        /// All four conditions must hold: the connection is ready, there are no validation errors,
        /// at least one protection differs from the position, and the symbol is not close-only. For
        /// example, a valid stop-loss edit while disconnected still yields false until
        /// IsReadyChanged fires and the refresh runs.
        /// </summary>
        private bool CanModify()
        {
            return _connectionStatusProvider.IsReady &&
                   !HasErrors &&
                   (IsStopLossChanged || IsTakeProfitChanged) &&
                   CurrentSymbolModel.TradingMode != TradingMode.CloseOnly;
        }

        /// <summary>
        /// On/off mismatch counts as changed first. After that, a price comparison applies only
        /// when the position already had a value. For example, an old value of null with the view
        /// model disabled gives false, an old value of null with it enabled gives true, and an old
        /// value of 1.20 with a price of 1.25 gives true.
        /// </summary>
        private bool IsProtectionChanged(decimal? oldProtection, IModifyPositionProtectionViewModel protectionViewModel)
        {
            if (oldProtection.HasValue != protectionViewModel.IsEnabled)
            {
                return true;
            }

            return oldProtection.HasValue && oldProtection != protectionViewModel.Price;
        }

        /// <summary>
        /// Runs on both a replaced and an updated position. It raises all property notifications
        /// and then reloads the children, which overwrites any unsaved edits with the position's
        /// values.
        /// </summary>
        private void PositionChanged()
        {
            RaiseAllPropertiesChanged();
            LoadProtections();
        }

        /// <summary>
        /// A disabled protection is passed as null. Analytics are tracked only when the created
        /// command reports a stop-loss or take-profit change.
        /// </summary>
        private void Modify()
        {
            var stopLoss = GetStopLossProtection();
            var takeProfit = GetTakeProfitProtection();

            var command = _orderCommandFactory.ModifyPositionCommand(Position, stopLoss, takeProfit);
            _tradingCommandService.ExecuteCommandWithNotification(command);

            if (command.IsStopLossChanged || command.IsTakeProfitChanged)
            {
                _analyticService.Track(new ProtectionAddedEvent("modifyPosition",
                    _tradeSide,
                    StopLossViewModel.IsEnabled,
                    TakeProfitViewModel.IsEnabled));
            }

            // The screen is closed only when this tab is the top tab or navigatable view model, so
            // executing while another screen is in front does not close that screen.
            if (_topViewModelService.TabOrNavigatableViewModel != null && _topViewModelService.TabOrNavigatableViewModel.Equals(this))
            {
                _closeScreenService.Close();
            }
        }

        /// <summary>
        /// Returns null when stop-loss is disabled. Otherwise it returns whatever
        /// AbsoluteStopLoss.TryCreate yields from the price, trigger method, trailing and
        /// guaranteed flags.
        /// </summary>
        private AbsoluteStopLoss? GetStopLossProtection()
        {
            if (!StopLossViewModel.IsEnabled)
            {
                return null;
            }

            return AbsoluteStopLoss.TryCreate(StopLossViewModel.Price,
                StopLossViewModel.SelectedTriggerMethod.Value,
                StopLossViewModel.IsTrailingStopLoss,
                StopLossViewModel.IsGuaranteedStopLoss);
        }

        /// <summary>
        /// Take-profit needs no wrapper type. It is the raw price, or null when disabled.
        /// </summary>
        private decimal? GetTakeProfitProtection()
        {
            if (!TakeProfitViewModel.IsEnabled)
            {
                return null;
            }

            return TakeProfitViewModel.Price;
        }

        /// <summary>
        /// The token is cancelled before the children are disposed, so a queued refresh from
        /// OnProtectionPropertyChanged does not run against disposed objects. The prototype is
        /// unhighlighted before it is disposed.
        /// </summary>
        public override void Dispose()
        {
            _connectionStatusProvider.IsReadyChanged -= OnConnectionIsReadyChanged;
            StopLossViewModel.PropertyChanged -= OnProtectionPropertyChanged;
            TakeProfitViewModel.PropertyChanged -= OnProtectionPropertyChanged;
            _positionContext.ValueChanged -= PositionChanged;
            _positionContext.PositionUpdated -= PositionChanged;
            CurrentSymbolModel.Updated -= CurrentSymbolModelOnUpdated;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnCurrentBrokerConfigurationChanged;

            _cancellationToken.Cancel();
            ModifyCommand.Dispose();
            StopLossViewModel.Dispose();
            TakeProfitViewModel.Dispose();
            _orderTriggerMethodViewModels.DisposeAll();
            if (_isActivated)
            {
                UnhighlightPositionPrototype();
            }

            _positionPrototype.Dispose();
            _sharePositionToolbarItemViewModel.Dispose();

            _logger.Info("Dispose");
            base.Dispose();
        }
    }
}
