/*
 * Base for async commands that send one trade command for a position and lock an execution context
 * while it runs. The command is executable only when the context allows execution, the server
 * connection is ready, and the subclass check passes. Changes to the context, to connection
 * readiness, or to the symbol status value source re-raise CanExecuteChanged. ExecuteForMainThread
 * clears the context flag, builds the trade command through GetPositionCommand and hands it to the
 * trading service. When the service reports that exact command as executed, the flag is set back;
 * Dispose unsubscribes from all four sources and releases the lock if it is still held.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Positions.Modification;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.QuickTrade;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Commands.Positions
{
    public abstract class PositionCommandBase : AsyncMobileCommandBase
    {
        private readonly IPositionCommandExecutionContext _executionContext;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly ITradingCommandService _tradingCommandService;
        protected readonly IModifyPositionCommandFactory ModifyPositionCommandFactory;
        protected readonly IPosition Position;
        protected readonly IQuickTradeCheckToleranceSettingsService QuickTradeCheckToleranceSettingsService;
        protected readonly IValueSourcePerDependency<Mobile.Domain.Symbols.SymbolStatus.ISymbolStatus> SymbolStatusValueSource;
        private bool _isDisposed;
        /// <summary>
        /// Last command sent. OnTradeCommandExecuted matches it by reference, so completions of any
        /// other command leave the context locked.
        /// </summary>
        private ITradeCommand _positionCommand;

        protected PositionCommandBase(
            IPosition position,
            IPositionCommandExecutionContext executionContext,
            ITradingCommandService tradingCommandService,
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            IModifyPositionCommandFactory modifyPositionCommandFactory,
            ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService)
            : base()
        {
            Position = position;

            _executionContext = executionContext;
            _tradingCommandService = tradingCommandService;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            ModifyPositionCommandFactory = modifyPositionCommandFactory;
            QuickTradeCheckToleranceSettingsService = quickTradeCheckToleranceSettingsService;

            // Created for this position's symbol and owned here: Dispose both unsubscribes from it
            // and disposes it.
            SymbolStatusValueSource = symbolStatusValueSourceFactory.CreateValueSource(Position.Symbol);

            _tradingCommandService.CommandExecuted += OnTradeCommandExecuted;
            _executionContext.IsExecutionAllowedChanged += OnContextIsExecutingChanged;
            _serverConnectionStatusProvider.IsReadyChanged += OnServerConnectionStatusProviderOnIsReadyChanged;
            SymbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
        }

        private void OnTradeCommandExecuted(ITradeCommand tradeCommand, TradeOperationResult _)
        {
            // Reference equality, not value equality, decides whether the finished command is the
            // one this instance sent.
            if (!ReferenceEquals(tradeCommand, _positionCommand))
            {
                return;
            }

            UnlockContextIfNeeded();
        }

        private void OnSymbolStatusValueSourceInvalidated()
        {
            RaiseCanExecuteChanged();
        }

        private void OnServerConnectionStatusProviderOnIsReadyChanged()
        {
            RaiseCanExecuteChanged();
        }

        private void OnContextIsExecutingChanged()
        {
            RaiseCanExecuteChanged();
        }

        protected abstract bool CanExecutePositionCommand();

        protected sealed override bool CanExecuteForMainThread()
        {
            // By short-circuit evaluation, the subclass check runs only when both the context and
            // the connection checks pass.
            return _executionContext.IsExecutionAllowed && _serverConnectionStatusProvider.IsReady &&
                   CanExecutePositionCommand();
        }

        protected override async Task ExecuteForMainThread()
        {
            if (_isDisposed)
            {
                return;
            }

            // Locking before sending makes CanExecute false. The setter raises
            // IsExecutionAllowedChanged, so each subscribed command re-evaluates. When the context
            // is a PositionCommandExecutionContext, the setter throws if the flag is already
            // false, so this expects CanExecute to have been true.
            _executionContext.IsExecutionAllowed = false;

            _positionCommand = GetPositionCommand();

            // Returns once the command is handed off; the context stays locked until
            // CommandExecuted reports this command or Dispose runs.
            _tradingCommandService.ExecuteCommandWithNotification(_positionCommand);
        }

        protected abstract ITradeCommand GetPositionCommand();

        private void UnlockContextIfNeeded()
        {
            // The guard avoids assigning an unchanged value, which PositionCommandExecutionContext
            // rejects with an exception.
            if (_executionContext.IsExecutionAllowed)
            {
                return;
            }

            _executionContext.IsExecutionAllowed = true;
        }

        public override void Dispose()
        {
            _isDisposed = true;

            _tradingCommandService.CommandExecuted -= OnTradeCommandExecuted;
            _executionContext.IsExecutionAllowedChanged -= OnContextIsExecutingChanged;
            _serverConnectionStatusProvider.IsReadyChanged -= OnServerConnectionStatusProviderOnIsReadyChanged;
            SymbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
            SymbolStatusValueSource.Dispose();

            // Sets the flag back to true if it is false, so disposing while a trade is pending
            // does not leave the context locked.
            UnlockContextIfNeeded();

            base.Dispose();
        }
    }
}
