/*
 * Tracks order analytics for trade commands started through the trading command service. When a
 * command starts executing and a trader account is current, a create-order or close-position
 * command from this app's channel yields a submitted event. The command is then kept in a pending
 * set with handlers attached for its outcome. A market create-order or a close-position command
 * waits for OrderAccepted, any other create-order waits for Done, and all of them wait for Error.
 * The first outcome detaches the handlers and drops the command, and an accepted or done outcome
 * tracks an accepted event if an account is still current.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Trading;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Infrastructure.Analytic.Monitors.Trading
{
    [Export(typeof(ITradingAnalyticMonitor))]
    public class TradingAnalyticMonitor : ITradingAnalyticMonitor
    {
        
        private readonly IAnalyticService _analyticService;
        private readonly IChannelProvider _channelProvider;
        private readonly IOrderTypeForAnalyticProvider _orderTypeForAnalyticProvider;
        /// <summary>
        /// Commands enter only after their handlers are attached and leave on their first outcome,
        /// so Dispose can detach whatever is still waiting.
        /// </summary>
        private readonly HashSet<ITradeCommand> _pendingCommands = new HashSet<ITradeCommand>();
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly ITradingCommandService _tradingCommandService;

        public TradingAnalyticMonitor(ITradingCommandService tradingCommandService,
	        IAnalyticService analyticService,
	        IServerConnectionStatusProvider serverConnectionStatusProvider,
	        IOrderTypeForAnalyticProvider orderTypeForAnalyticProvider,
	        IChannelProvider channelProvider)
        {
            _tradingCommandService = tradingCommandService;
            _analyticService = analyticService;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _orderTypeForAnalyticProvider = orderTypeForAnalyticProvider;
            _channelProvider = channelProvider;
            _tradingCommandService.CommandExecuting += OnCommandExecuting;
        }

        private void OnCommandExecuting(ITradeCommand tradeCommand)
        {
            var currentTraderAccount = _serverConnectionStatusProvider.CurrentTraderAccount;
            // With no current trader account nothing is tracked and no handlers are attached, so
            // the command's outcome is ignored as well.
            if (currentTraderAccount is null)
                return;

            // Commands of any other type match no case and are not tracked.
            switch (tradeCommand)
            {
                case ICreateOrderCommand createOrderCommand:
                    OnCreateOrderCommandExecuting(createOrderCommand, currentTraderAccount);
                    break;

                case IClosePositionCommand closePositionCommand:
                    OnClosePositionCommandExecuting(closePositionCommand, currentTraderAccount);
                    break;
            }
        }

        private void OnClosePositionCommandExecuting(IClosePositionCommand command, ICIdTraderAccount currentTraderAccount)
        {
            // Commands from another channel are skipped before any event is tracked or handler
            // attached.
            if (command.Channel != _channelProvider.GetChannel())
                return;
            
            // A close event always uses the Market order type, is marked closing, has no stop loss
            // or take profit, and takes its direction from the position's side through Invert
            // rather than from the command.
            var analyticEvent = new OrderSubmittedAnalyticEvent(
	            symbolName: command.SymbolName,
	            volume: command.SubmittedSize.Volume,
	            orderType: _orderTypeForAnalyticProvider.GetOrderTypeForClosePositionRequest(),
	            methodName: command.MethodName,
	            account: currentTraderAccount,
	            direction: command.Position.TradeSide.Invert(),
	            isClosingOrder: true,
	            hasStopLoss: false,
	            hasTakeProfit: false);
	            
            _analyticService.Track(analyticEvent);
            // UnsubscribeFromCommand detaches these through its IClosePositionCommand case.
            command.Error += OnOrderError;
            command.OrderAccepted += OnClosePositionOrderAccepted;
            _pendingCommands.Add(command);
        }

        private void OnCreateOrderCommandExecuting(ICreateOrderCommand command, ICIdTraderAccount currentTraderAccount)
        {
            if (command.Channel != _channelProvider.GetChannel())
                return;

            var analyticEvent = new OrderSubmittedAnalyticEvent(
                command.SymbolName,
                command.Size.Volume,
                _orderTypeForAnalyticProvider.GetOrderType(command),
                command.MethodName,
                currentTraderAccount,
                command.TradeSide,
                IsClosing(command),
                command.HasStopLoss,
                command.HasTakeProfit);
            
            _analyticService.Track(analyticEvent);
            command.Error += OnOrderError;
            // Market orders report success through OrderAccepted and other create-order commands
            // through Done; UnsubscribeFromCommand mirrors this split when detaching.
            if (command is IMarketCommand)
            {
                command.OrderAccepted += OnOrderAccepted;
            }
            else
            {
                command.Done += OnOrderDone;
            }

            _pendingCommands.Add(command);
        }

        /// <summary>
        /// A create-order counts as closing when it affects a position whose side differs from the
        /// order's side, e.g. a sell order against a buy position. A command without a position, or
        /// not affecting position volume, is not closing.
        /// </summary>
        private static bool IsClosing(ICreateOrderCommand tradeCommand)
        {
            return tradeCommand is IAffectingPositionVolumeCommand affectingPositionVolumeCommand
                   && affectingPositionVolumeCommand.Position != null
                   && affectingPositionVolumeCommand.Position.TradeSide != tradeCommand.TradeSide;
        }

        /// <summary>
        /// An error only ends tracking for the command; no failure event is sent.
        /// </summary>
        private void OnOrderError(ITradeCommand command, OrderErrorEventArgs eventArgs)
        {
            UnsubscribeAndRemove(command);
        }

        private void OnOrderAccepted(ICreateOrderCommand command)
        {
            // Detaching comes before the account check, so the command is released even when no
            // account is current and no event is sent.
            UnsubscribeAndRemove(command);
            var currentTraderAccount = _serverConnectionStatusProvider.CurrentTraderAccount;
            if (currentTraderAccount is null)
                return;

            var analyticEvent = new OrderAcceptedAnalyticEvent(
                command.SymbolName,
                command.Size.Volume,
                _orderTypeForAnalyticProvider.GetOrderType(command),
                command.MethodName,
                currentTraderAccount,
                command.TradeSide,
                IsClosing(command),
                command.HasStopLoss,
                command.HasTakeProfit);
            _analyticService.Track(analyticEvent);
        }
        
        private void OnClosePositionOrderAccepted(IClosePositionCommand command)
        {
            UnsubscribeAndRemove(command);
            var currentTraderAccount = _serverConnectionStatusProvider.CurrentTraderAccount;
            if (currentTraderAccount is null)
                return;

            // Uses the same fixed values as the submitted close event, so both events for one
            // close agree.
            var analyticEvent = new OrderAcceptedAnalyticEvent(
	            symbolName: command.SymbolName,
	            volume: command.SubmittedSize.Volume,
	            orderType: _orderTypeForAnalyticProvider.GetOrderTypeForClosePositionRequest(),
	            methodName: command.MethodName,
	            account: currentTraderAccount,
	            direction: command.Position.TradeSide.Invert(),
	            isClosingOrder: true,
	            hasStopLoss: false,
	            hasTakeProfit: false);
	            
            _analyticService.Track(analyticEvent);
        }

        private void OnOrderDone(ITradeCommand command)
        {
            UnsubscribeAndRemove(command);
            var currentTraderAccount = _serverConnectionStatusProvider.CurrentTraderAccount;
            if (currentTraderAccount is null)
                return;

            // Done is attached only to create-order commands, so this check just guards the cast.
            if (command is not ICreateOrderCommand createOrderCommand)
                return;

            var analyticEvent = new OrderAcceptedAnalyticEvent(
                createOrderCommand.SymbolName,
                createOrderCommand.Size.Volume,
                _orderTypeForAnalyticProvider.GetOrderType(createOrderCommand),
                createOrderCommand.MethodName,
                currentTraderAccount,
                createOrderCommand.TradeSide,
                IsClosing(createOrderCommand),
                createOrderCommand.HasStopLoss,
                createOrderCommand.HasTakeProfit);
            _analyticService.Track(analyticEvent);
        }

        /// <summary>
        /// Every outcome handler calls this, so a single outcome detaches all handlers of the
        /// command and its later events are not handled.
        /// </summary>
        private void UnsubscribeAndRemove(ITradeCommand command)
        {
            UnsubscribeFromCommand(command);
            _pendingCommands.Remove(command);
        }

        private void UnsubscribeFromPendingCommands()
        {
            foreach (var tradeCommand in _pendingCommands)
                UnsubscribeFromCommand(tradeCommand);

            // Cleared after the loop because removing items while enumerating the HashSet with
            // foreach would throw.
            _pendingCommands.Clear();
        }

        /// <summary>
        /// Picks the success handler to detach by command type, checking market first, then
        /// close-position, and otherwise Done.
        /// </summary>
        private void UnsubscribeFromCommand(ITradeCommand command)
        {
            command.Error -= OnOrderError;
            switch (command)
            {
                case IMarketCommand marketCommand:
                    marketCommand.OrderAccepted -= OnOrderAccepted;
                    break;
                case IClosePositionCommand closePositionCommand:
                    closePositionCommand.OrderAccepted -= OnClosePositionOrderAccepted;
                    break;
                default:
                    command.Done -= OnOrderDone;
                    break;
            }
        }

        public void Dispose()
        {
            // Detaching from the service first stops new commands from being added while the
            // pending set is emptied.
            _tradingCommandService.CommandExecuting -= OnCommandExecuting;
            UnsubscribeFromPendingCommands();
        }
    }
}
