/*
 * Builds the close, double and reverse position commands from shared services held in fields, and
 * wraps plain commands in a gate whose predicate decides whether they run. The confirmation
 * variants always ask through a modal dialog. The close tap variants decide from the quick-trade
 * service's enabled flag and mode, which are read when the command executes, not when it is built.
 * Every wrapper gets a fresh inner command, and the wrapper disposes it along with itself.
 */
using System.Threading.Tasks;
using Mobile.Domain.Connection;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Positions.Modification;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands.Positions.DoublePosition;
using Mobile.ViewModels.Commands.Positions.ReversePosition;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.QuickTrade;
using IClosePositionCommand = Mobile.ViewModels.Commands.Positions.ClosePosition.IClosePositionCommand;
using IClosePositionConfirmationCommand = Mobile.ViewModels.Commands.Positions.ClosePosition.IClosePositionConfirmationCommand;
using ClosePositionCommand = Mobile.ViewModels.Commands.Positions.ClosePosition.ClosePositionCommand;
using ClosePositionConfirmationCommand = Mobile.ViewModels.Commands.Positions.ClosePosition.ClosePositionConfirmationCommand;
using ClosePositionTapCommand = Mobile.ViewModels.Commands.Positions.ClosePosition.ClosePositionTapCommand;

namespace Mobile.ViewModels.Commands.Positions
{
    public class PositionTradingCommandsFactory : IPositionTradingCommandsFactory
    {
        /// <summary>
        /// These services are handed to every command the factory builds. The factory keeps no
        /// per-position state, so one instance serves any number of positions.
        /// </summary>
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly IModifyPositionCommandFactory _modifyPositionCommandFactory;
        private readonly ISymbolStatusValueSourceFactory _symbolStatusValueSourceFactory;
        private readonly IQuickTradeCheckToleranceSettingsService _quickTradeCheckToleranceSettingsService;
        private readonly IQuickTradeService _quickTradeService;
        private readonly IDialogService _dialogService;

        public PositionTradingCommandsFactory(ITradingCommandService tradingCommandService, IServerConnectionStatusProvider serverConnectionStatusProvider,
            IModifyPositionCommandFactory modifyPositionCommandFactory, ISymbolStatusValueSourceFactory symbolStatusValueSourceFactory,
            IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService, IQuickTradeService quickTradeService, IDialogService dialogService)
        {
            _tradingCommandService = tradingCommandService;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _modifyPositionCommandFactory = modifyPositionCommandFactory;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _quickTradeCheckToleranceSettingsService = quickTradeCheckToleranceSettingsService;
            _quickTradeService = quickTradeService;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Plain close with no gate: it runs as soon as its own checks allow. The caller's
        /// vwapCalculationMode is passed through, whereas the double and reverse commands always
        /// use the default mode.
        /// </summary>
        public IClosePositionCommand CreateClosePositionCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method, VwapCalculationMode vwapCalculationMode)
        {
            return new ClosePositionCommand(position, executionContext, method, vwapCalculationMode, _tradingCommandService, _serverConnectionStatusProvider,
                _modifyPositionCommandFactory, _symbolStatusValueSourceFactory, _quickTradeCheckToleranceSettingsService);
        }

        public IClosePositionConfirmationCommand CreateClosePositionConfirmationCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method, VwapCalculationMode vwapCalculationMode)
        {
            // The lambda captures the position, so the symbol name in the dialog is read when the
            // command executes. The Close caption is placed in front of it.
            return new ClosePositionConfirmationCommand(CreateClosePositionCommand(position, executionContext, method, vwapCalculationMode),
                () => Confirm(MobileStrings.Close, position));
        }

        public IClosePositionCommand CreateClosePositionSingleTapCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method, VwapCalculationMode vwapCalculationMode)
        {
            // Quick trade off: always confirm. Single tap: close at once. With confirmation: ask.
            // Double tap mode: a single tap does nothing.
            return new ClosePositionTapCommand(CreateClosePositionCommand(position, executionContext, method, vwapCalculationMode), () =>
            {
                // Read on every execution, so changing the quick-trade settings also affects
                // commands that already exist.
                if (!_quickTradeService.IsQuickTradeEnabled)
                    return Confirm(MobileStrings.Close, position);

                // Example: with quick trade enabled and the mode set to SingleTapWithConfirmation,
                // the dialog shows and the close runs only on Yes. With DoubleTap or any other
                // mode the predicate returns false, so the tap is ignored and the inner command
                // never runs.
                return _quickTradeService.Mode switch
                {
                    QuickTradeMode.SingleTap => Task.FromResult(true),
                    QuickTradeMode.SingleTapWithConfirmation => Confirm(MobileStrings.Close, position),
                    _ => Task.FromResult(false)
                };
            });
        }

        public IClosePositionCommand CreateClosePositionDoubleTapCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method, VwapCalculationMode vwapCalculationMode)
        {
            // A double tap closes without confirmation, and only in the DoubleTap quick-trade mode.
            return new ClosePositionTapCommand(CreateClosePositionCommand(position, executionContext, method, vwapCalculationMode),
                () => Task.FromResult(_quickTradeService.IsQuickTradeEnabled && _quickTradeService.Mode == QuickTradeMode.DoubleTap));
        }

        /// <summary>
        /// Plain double command with no gate. It runs whenever its own checks allow.
        /// </summary>
        public IDoublePositionCommand CreateDoublePositionCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method)
        {
            return new DoublePositionCommand(position, executionContext, method, _tradingCommandService, _serverConnectionStatusProvider,
                _modifyPositionCommandFactory, _symbolStatusValueSourceFactory, _quickTradeCheckToleranceSettingsService);
        }

        public IDoublePositionConfirmationCommand CreateDoublePositionConfirmationCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method)
        {
            // A null action makes the dialog body just the symbol name, with no verb in front of
            // it.
            return new DoublePositionConfirmationCommand(CreateDoublePositionCommand(position, executionContext, method), () => Confirm(null, position));
        }

        public IReversePositionCommand CreateReversePositionCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method)
        {
            return new ReversePositionCommand(position, executionContext, method, _tradingCommandService, _serverConnectionStatusProvider,
                _modifyPositionCommandFactory, _symbolStatusValueSourceFactory, _quickTradeCheckToleranceSettingsService);
        }

        public IReversePositionConfirmationCommand CreateReversePositionConfirmationCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method)
        {
            // Same dialog as the double confirmation: only the symbol name, with no action word.
            return new ReversePositionConfirmationCommand(CreateReversePositionCommand(position, executionContext, method), () => Confirm(null, position));
        }

        /// <summary>
        /// Shows a modal Yes/Cancel dialog and returns true only when the result succeeded with
        /// true. Any other outcome returns false, so the calling gate skips the inner command.
        /// </summary>
        private async Task<bool> Confirm(string action, IPosition position)
        {
            // Example: an action of Close and symbol EURUSD give "Close EURUSD", and a null action
            // gives just "EURUSD".
            var content = action == null ? position.SymbolName : action + " " + position.SymbolName;
            // No cancellation is passed, so the await lasts until the dialog returns a result.
            var result = await _dialogService.ShowModalConfirmationAsync(MobileStrings.ConfirmationRequiredTitle, content, MobileStrings.Yes, MobileStrings.Cancel, Core.Tools.Cancellation.PublicCancellationToken.None);
            return result.SucceededWith(true);
        }
    }
}
