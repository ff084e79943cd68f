/*
 * Drives the main tab of a modify-position screen. It combines the current position, the chosen
 * size and the trade side into a modify action obtained from a service, and exposes the resulting
 * message, sticky button texts and state, together with modify, double, reverse and close
 * commands. Changes to the position, size, side, symbol, server readiness, broker configuration
 * and validation errors each lead to a re-query of the action or a refresh of the sticky state and
 * of the commands' can-execute state. One PositionCommandExecutionContext is shared with all four
 * commands: Modify turns execution off before sending, and validation errors turn it off and back
 * on. OnActivated and OnDeactivated subscribe market depth and highlight the position on the
 * chart, and Dispose detaches every handler the constructor attached.
 */
using Mobile.Domain.Trade;
using System;
using System.Collections.Generic;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Parameters;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Positions.Modification;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Positions;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Orders.Modify.Position;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public sealed class ModifyPositionMainTabViewModel : ViewModelWithPropagatedValidation, IModifyPositionMainTabViewModel
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICloseScreenService _closeScreenService;
        /// <summary>
        /// Created per instance and handed to the double, reverse and close commands;
        /// IsExecutionAllowed is cleared by Modify and toggled by OnErrorsChanged, and CanTrade
        /// reads it.
        /// </summary>
        private readonly PositionCommandExecutionContext _commandExecutionContext;
        /// <summary>
        /// Seeded from the trade side context and given OnModifyPosition as its change callback, so
        /// the modify action is tied to the direction this field holds.
        /// </summary>
        private readonly IMobileThreadSafeField<TradeSide> _direction;
        private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
        private readonly IMarketDepthSubscriptionStrategy _marketDepthSubscriptionStrategy;
        private readonly IModifyPositionActionService _modifyPositionActionService;
        private readonly IModifyPositionStateProvider _modifyPositionStateProvider;
        private readonly IPositionContext _positionContext;
        private readonly IQuickTradeCheckToleranceSettingsService _quickTradeCheckToleranceSettingsService;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly ISharePositionToolbarItemViewModel _sharePositionToolbarItemViewModel;
        private readonly ISizeContext _sizeContext;
        /// <summary>
        /// Holds the value computed by CalculateStickyButtonState; the code calls Refresh on it
        /// whenever an input of that calculation changes.
        /// </summary>
        private readonly ICalculatedField<StickyButtonState> _stickyButtonStateField;
        private readonly IContext<ISymbol> _symbolContext;
        private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
        private readonly ITopViewModelService _topViewModelService;
        private readonly IContext<TradeSide> _tradeSideContext;
        private readonly ITradingCommandService _tradingCommandService;
        /// <summary>
        /// Lets Dispose unhighlight the position only when OnActivated ran without a matching
        /// OnDeactivated.
        /// </summary>
        private bool _isActivated;
        /// <summary>
        /// Set only when errors, not Modify, cleared IsExecutionAllowed, so clearing the errors
        /// re-enables execution only in that case.
        /// </summary>
        private bool _executionDisallowedByErrors;
        /// <summary>
        /// The action for the current position, size and direction; if the service returns null,
        /// messages keep their old text and Modify does nothing.
        /// </summary>
        private IModifyAction _modifyAction;
        private string _modifyMessage;
        private string _stickyButtonSubtitle;
        private string _stickyButtonTitle;
        private IReadOnlyCollection<IToolbarItemViewModel> _tabToolbarItemViewModelCollection = Array.Empty<IToolbarItemViewModel>();

        public ModifyPositionMainTabViewModel(
            IPositionContext positionContext,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> sizeViewModelWithDescriptionFactory,
            IContext<TradeSide> tradeSideContext,
            ITradingCommandService tradingCommandService,
            ICloseScreenService closeScreenService,
            IModifyPositionActionService modifyPositionActionService,
            IModifyPositionStateProvider modifyPositionStateProvider,
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            ISymbolInfoContextViewModel symbolInfoContextViewModel,
            IPositionContextViewModel positionContextViewModel,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService,
            IMarketDepthSubscriptionStrategy marketDepthSubscriptionStrategy,
            IPositionTradingCommandsFactory positionTradingCommandsFactory,
            IAnalyticService analyticService,
            IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository,
            ITabletFullScreenChartContext tabletFullScreenChartContext,
            ITopViewModelService topViewModelService,
            IValidationAdapterFactory validationAdapterFactory,
            IFactory<IPositionContextViewModel, ISharePositionToolbarItemViewModel> sharePositionToolbarItemViewModelFactory,
            IBrokerConfigurationRepository brokerConfigurationRepository) : base(validationAdapterFactory)
        {
            _commandExecutionContext = new PositionCommandExecutionContext();
            _positionContext = positionContext;
            _symbolContext = symbolContext;
            _sizeContext = sizeContext;
            _tradeSideContext = tradeSideContext;
            _tradingCommandService = tradingCommandService;
            _closeScreenService = closeScreenService;
            _modifyPositionActionService = modifyPositionActionService;
            _modifyPositionStateProvider = modifyPositionStateProvider;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _quickTradeCheckToleranceSettingsService = quickTradeCheckToleranceSettingsService;
            _marketDepthSubscriptionStrategy = marketDepthSubscriptionStrategy;
            _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
            _tabletFullScreenChartContext = tabletFullScreenChartContext;
            _topViewModelService = topViewModelService;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _direction = MobileThreadSafeFields.CreateMutable(this, _tradeSideContext.Value, OnModifyPosition);
            SizeViewModelWithDescription = sizeViewModelWithDescriptionFactory.Create(sizeContext, symbolContext);
            SymbolInfoViewModel = symbolInfoContextViewModel;
            PositionViewModel = positionContextViewModel;

            ModifyCommand = new MobileRelayCommand(Modify, CanModify);
            // The three position commands get the Position captured now and the shared execution
            // context, each with its own analytics source name.
            DoubleCommand = positionTradingCommandsFactory.CreateDoublePositionCommand(Position, _commandExecutionContext, "modifyPositionWindow_Double");
            ReverseCommand = positionTradingCommandsFactory.CreateReversePositionCommand(Position, _commandExecutionContext, "modifyPositionWindow_Reverse");
            CloseCommand = positionTradingCommandsFactory.CreateClosePositionCommand(Position, _commandExecutionContext, "modifyPositionWindow_Close", VwapCalculationMode.Default);
            // The lambda defers the calculation; it runs CanModify, so ModifyCommand and the
            // contexts must already be assigned, which they are above.
            _stickyButtonStateField = CalculatedFields.CreateCalculatedField(this, nameof(StickyButtonState), () => CalculateStickyButtonState());
            _sharePositionToolbarItemViewModel = sharePositionToolbarItemViewModelFactory.Create(positionContextViewModel);

            // Every handler attached here is detached in Dispose.
            _tradingCommandService.CommandExecuted += OnTradeCommandExecuted;
            _positionContext.PositionUpdated += PositionUpdated;
            _sizeContext.ValueChanged += OnSizeChanged;
            _tradeSideContext.ValueChanged += OnTradeSideChanged;
            _positionContext.PositionRecalculated += RefreshSubtitle;
            _serverConnectionStatusProvider.IsReadyChanged += ServerConnectionStatusProviderOnIsReadyChanged;
            _symbolContext.ValueChanged += SymbolContextOnValueChanged;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnCurrentBrokerConfigurationChanged;
            // Must run after the commands and the calculated field exist, because it raises
            // can-execute on ModifyCommand and refreshes the field.
            UpdateModifyCommandAndRefreshStickyButtonState();
            // Called directly once so the toolbar reflects the broker configuration before any
            // change event fires.
            OnCurrentBrokerConfigurationChanged();
            analyticService.Track(new ModifyPositionOpenedEvent());
            // Pushes the initial error flag; later updates come from OnErrorsChanged and
            // OnModifyPosition.
            PositionViewModel.MainHasErrors = HasErrors;
        }

        private IPosition Position => _positionContext.Value;
        private Size Size => _sizeContext.Value;
        private ISymbol Symbol => _symbolContext.Value;

        public TradeSide Direction
        {
            get => _direction.Get();
            set => _direction.Set(value, nameof(Direction));
        }

        public string ModifyMessage
        {
            get => _modifyMessage;
            private set
            {
                // Equal values are ignored so bindings get no redundant notifications;
                // StickyButtonTitle and StickyButtonSubtitle follow the same rule.
                if (_modifyMessage == value)
                {
                    return;
                }

                _modifyMessage = value;
                RaisePropertyChanged(nameof(ModifyMessage));
            }
        }

        public string StickyButtonTitle
        {
            get => _stickyButtonTitle;
            private set
            {
                if (_stickyButtonTitle == value)
                {
                    return;
                }

                _stickyButtonTitle = value;
                RaisePropertyChanged(nameof(StickyButtonTitle));
            }
        }

        public string StickyButtonSubtitle
        {
            get => _stickyButtonSubtitle;
            private set
            {
                if (_stickyButtonSubtitle == value)
                {
                    return;
                }

                _stickyButtonSubtitle = value;
                RaisePropertyChanged(nameof(StickyButtonSubtitle));
            }
        }

        public string AnalyticScreenId => "ModifyPosition";

        public string Title => MobileStrings.Modify;

        public ISymbolInfoContextViewModel SymbolInfoViewModel { get; }

        public IPositionContextViewModel PositionViewModel { get; }

        public IMobileCommand ModifyCommand { get; }

        public IMobileCommand DoubleCommand { get; }

        public IMobileCommand ReverseCommand { get; }

        public IMobileCommand CloseCommand { get; }

        public ISizeViewModelWithDescription SizeViewModelWithDescription { get; }

        public string TabInfoMessage => null;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection
        {
            get => _tabToolbarItemViewModelCollection;
            // Unlike the string setters, this always raises ToolbarItemsChanged, even when the
            // same collection is assigned again.
            private set
            {
                _tabToolbarItemViewModelCollection = value;
                ToolbarItemsChanged.Raise();
            }
        }

        public void OnActivated()
        {
            _isActivated = true;
            // Subscribes for the symbol current at activation time; a later symbol change does not
            // resubscribe here.
            _marketDepthSubscriptionStrategy.Subscribe(_symbolContext.Value);
            HighlightPosition();
        }

        public void OnDeactivated()
        {
            _isActivated = false;
            _marketDepthSubscriptionStrategy.Unsubscribe();
            UnhighlightPosition();
        }

        public StickyButtonState StickyButtonState => _stickyButtonStateField.Value;

        public event Action ToolbarItemsChanged;

        /// <summary>
        /// With signal link enabled the toolbar holds exactly the share item; otherwise it is
        /// empty.
        /// </summary>
        private void OnCurrentBrokerConfigurationChanged()
        {
            TabToolbarItemViewModelCollection = _brokerConfigurationRepository.CurrentBrokerConfiguration.IsSignalLinkEnabled
                ? new IToolbarItemViewModel[]
                {
                    _sharePositionToolbarItemViewModel
                }
                : Array.Empty<IToolbarItemViewModel>();
        }

        /// <summary>
        /// Handles PositionRecalculated: only the subtitle is refreshed, without re-querying the
        /// modify action.
        /// </summary>
        private void RefreshSubtitle()
        {
            RefreshStickyButtonSubtitle();
        }

        private void HighlightPosition()
        {
            _highlightedChartPriceScrollableItemsRepository.Add(Position);
            _tabletFullScreenChartContext.SelectItem(Symbol, Position);
        }

        private void UnhighlightPosition()
        {
            _highlightedChartPriceScrollableItemsRepository.Remove(Position);
            // Unselects by symbol, so every selected item for that symbol is cleared, not only
            // this position.
            _tabletFullScreenChartContext.UnselectItemsFor(Symbol);
        }

        /// <summary>
        /// A symbol change can change TradingMode, which CanTrade reads, so the sticky state and
        /// ModifyCommand are refreshed; the action itself is not re-queried.
        /// </summary>
        private void SymbolContextOnValueChanged()
        {
            _stickyButtonStateField.Refresh();
            ModifyCommand.RaiseCanExecuteChanged();
        }

        private void ServerConnectionStatusProviderOnIsReadyChanged()
        {
            _stickyButtonStateField.Refresh();
            ModifyCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Example: with execution allowed, errors appear, so it becomes false and the flag true;
        /// when they clear, both are reset. If Modify had already cleared execution, errors leave
        /// the flag false, so clearing them does not re-enable execution.
        /// </summary>
        protected override void OnErrorsChanged()
        {
            base.OnErrorsChanged();
            PositionViewModel.MainHasErrors = HasErrors;

            // While errors are present, execution is disallowed, which also blocks double, reverse
            // and close. It is allowed again once the errors that disallowed it are cleared.
            if (HasErrors && _commandExecutionContext.IsExecutionAllowed)
            {
                _commandExecutionContext.IsExecutionAllowed = false;
                _executionDisallowedByErrors = true;
            }
            else if (!HasErrors && _executionDisallowedByErrors)
            {
                _commandExecutionContext.IsExecutionAllowed = true;
                _executionDisallowedByErrors = false;
            }

            ModifyCommand.RaiseCanExecuteChanged();
            RaiseCanExecuteChangedForCommands();
            _stickyButtonStateField.Refresh();
        }

        /// <summary>
        /// Disabled whenever CanModify fails; otherwise the state provider decides, keyed by the
        /// action type when an action exists and by direction alone when it is null.
        /// </summary>
        private StickyButtonState CalculateStickyButtonState()
        {
            if (!CanModify())
            {
                return StickyButtonState.Disabled;
            }

            return _modifyAction is null
                ? _modifyPositionStateProvider.GetStickyButtonState(Direction)
                : _modifyPositionStateProvider.GetStickyButtonState(_modifyAction.ModifyActionType, Direction);
        }

        private bool CanModify()
        {
            // A null action passes the middle test, because null differs from EmptyResult; only an
            // EmptyResult action blocks modifying for that reason.
            return CanTrade() && _modifyAction?.ModifyActionType != ModifyActionType.EmptyResult && !HasErrors;
        }

        private bool CanTrade()
        {
            // All three must hold: execution allowed on the shared context, server ready, and a
            // symbol not in read-only trading mode.
            return _commandExecutionContext.IsExecutionAllowed
                   && _serverConnectionStatusProvider.IsReady
                   && _symbolContext.Value.TradingMode != TradingMode.ReadOnly;
        }

        private void OnTradeSideChanged()
        {
            // OnModifyPosition is also the change callback of _direction; the explicit call below
            // makes the recompute happen whether or not the setter triggered it.
            Direction = _tradeSideContext.Value;
            OnModifyPosition();
        }

        private void OnSizeChanged()
        {
            OnModifyPosition();
        }

        /// <summary>
        /// Central recompute path: syncs direction, size and error flag into the position view
        /// model, re-queries the action, then refreshes all four commands.
        /// </summary>
        private void OnModifyPosition()
        {
            PositionViewModel.Direction = Direction;
            PositionViewModel.Size = Size;
            PositionViewModel.MainHasErrors = HasErrors;

            UpdateModifyCommandAndRefreshStickyButtonState();
            RaiseCanExecuteChangedForCommands();
        }

        private void UpdateModifyCommandAndRefreshStickyButtonState()
        {
            // The state provider reads this action for the message, titles, subtitle and sticky
            // state.
            _modifyAction = _modifyPositionActionService.GetModifyAction(Position, Size, Direction);

            UpdateModifyMessageAndStickyButtonTitles();
            ModifyCommand.RaiseCanExecuteChanged();
            _stickyButtonStateField.Refresh();
        }

        private void RaiseCanExecuteChangedForCommands()
        {
            DoubleCommand.RaiseCanExecuteChanged();
            ReverseCommand.RaiseCanExecuteChanged();
            CloseCommand.RaiseCanExecuteChanged();
        }

        private void UpdateModifyMessageAndStickyButtonTitles()
        {
            if (_modifyAction is null)
            {
                return;
            }

            // Message, title and subtitle are all derived from the same action type, position,
            // size, direction and symbol.
            ModifyMessage = _modifyPositionStateProvider.GetModifyMessage(_modifyAction.ModifyActionType, Position, Size, Direction, Symbol);
            StickyButtonTitle = _modifyPositionStateProvider.GetStickyButtonTitle(_modifyAction.ModifyActionType, Position, Size, Direction, Symbol);
            RefreshStickyButtonSubtitle();
        }

        private void RefreshStickyButtonSubtitle()
        {
            if (_modifyAction is null)
            {
                return;
            }

            var stickyButtonSubtitle = _modifyPositionStateProvider.GetStickyButtonSubtitle(_modifyAction.ModifyActionType, Position, Size, Direction, Symbol);

            StickyButtonSubtitle = stickyButtonSubtitle;
        }

        private void PositionUpdated()
        {
            OnModifyPosition();
            // A position update may change any displayed value, so every property is re-announced
            // after the recompute.
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Fires for any command executed through the trading service, not only the ones started
        /// from this tab.
        /// </summary>
        private void OnTradeCommandExecuted(ITradeCommand tradeCommand, TradeOperationResult tradeOperationResult)
        {
            ModifyCommand.RaiseCanExecuteChanged();

            // The screen closes only when this view model is the one on top; otherwise only
            // ModifyCommand is refreshed.
            if (!(_topViewModelService.TabOrNavigatableViewModel is null) && _topViewModelService.TabOrNavigatableViewModel.Equals(this))
            {
                _closeScreenService.Close();
            }
        }

        private void Modify()
        {
            if (_modifyAction is null)
            {
                return;
            }

            // The tolerance check is enabled only when the setting compares equal to true.
            var modifyActionParams = new ModifyActionParams(Position, Size, Direction, "modifyPositionWindow", VwapCalculationMode.Default)
            {
                CheckTolerance = _quickTradeCheckToleranceSettingsService.CheckTolerance == true
            };
            var command = _modifyAction.CreateCommand(modifyActionParams);
            // Cleared before sending so CanModify and CanTrade report false while the command
            // runs, which blocks a second send.
            _commandExecutionContext.IsExecutionAllowed = false;

            _tradingCommandService.ExecuteCommandWithNotification(command);
        }

        /// <summary>
        /// Detaches the same eight handlers the constructor attached, then disposes the commands
        /// and owned view models.
        /// </summary>
        public override void Dispose()
        {
            _tradingCommandService.CommandExecuted -= OnTradeCommandExecuted;
            _positionContext.PositionUpdated -= PositionUpdated;
            _sizeContext.ValueChanged -= OnSizeChanged;
            _tradeSideContext.ValueChanged -= OnTradeSideChanged;
            _serverConnectionStatusProvider.IsReadyChanged -= ServerConnectionStatusProviderOnIsReadyChanged;
            _symbolContext.ValueChanged -= SymbolContextOnValueChanged;
            _positionContext.PositionRecalculated -= RefreshSubtitle;
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnCurrentBrokerConfigurationChanged;

            // Skipped when the tab is not active, because the position is then not highlighted.
            if (_isActivated)
            {
                UnhighlightPosition();
            }

            CloseCommand.Dispose();
            DoubleCommand.Dispose();
            ModifyCommand.Dispose();
            ReverseCommand.Dispose();
            _direction.Dispose();
            SizeViewModelWithDescription.Dispose();
            _marketDepthSubscriptionStrategy.Dispose();
            _sharePositionToolbarItemViewModel.Dispose();

            base.Dispose();
        }
    }
}
