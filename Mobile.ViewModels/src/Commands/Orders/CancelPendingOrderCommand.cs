/*
 * Cancels a pending order by building a cancel command through the trade command factory and
 * sending it to the trading command service with notification. The command is available only while
 * the server connection is ready, and it re-raises CanExecuteChanged on each readiness change.
 * Subclasses decide through ShouldCancel whether an execution actually cancels, for example after
 * a confirmation.
 */
using System.Threading.Tasks;
using Mobile.Domain.Connection;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Commands.Orders
{
    /// <summary>
    /// Cancels the pending order; available while the server connection is ready.
    /// </summary>
    public class CancelPendingOrderCommand : AsyncMobileCommandBase, ICancelPendingOrderCommand
    {
        private readonly IOrder _order;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;

        public CancelPendingOrderCommand(IOrder order, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
            IServerConnectionStatusProvider serverConnectionStatusProvider)
        {
            _order = order;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            // This subscription is removed in Dispose; without it the command's availability would
            // not follow the connection state.
            _serverConnectionStatusProvider.IsReadyChanged += RaiseCanExecuteChanged;
        }

        /// <summary>
        /// Exposed so subclasses can use the order, for example its symbol name in a confirmation
        /// text.
        /// </summary>
        protected IOrder Order => _order;

        protected override bool CanExecuteForMainThread()
        {
            return _serverConnectionStatusProvider.IsReady;
        }

        /// <summary>
        /// If ShouldCancel yields false, the execution ends without sending anything.
        /// </summary>
        protected override async Task ExecuteForMainThread()
        {
            if (await ShouldCancel())
            {
                _tradingCommandService.ExecuteCommandWithNotification(_tradeCommandFactory.CancelOrderCommand(_order));
            }
        }

        /// <summary>
        /// The tap variants decide here whether the tap cancels the order.
        /// </summary>
        protected virtual Task<bool> ShouldCancel()
        {
            // The base variant cancels on every execution.
            return Task.FromResult(true);
        }

        public override void Dispose()
        {
            _serverConnectionStatusProvider.IsReadyChanged -= RaiseCanExecuteChanged;
            base.Dispose();
        }
    }
}
