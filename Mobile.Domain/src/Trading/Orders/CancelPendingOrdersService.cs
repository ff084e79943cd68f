/*
 * Cancels pending orders by creating one cancel command per order through the command factory and
 * handing each to the trading command service. Each command is kept in a list until its Done or
 * Error event fires. IsBusy turns true when the first command is created and turns false again
 * only when that list is empty. IsBusyChanged is raised on each real change. CancelAll sends every
 * item of the pending-order repository down the same path as Cancel.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Delete;

namespace Mobile.Domain.Trading.Orders
{
    [Export(InstanceKind.Singleton, typeof(ICancelPendingOrdersService))]
    public class CancelPendingOrdersService: ICancelPendingOrdersService
    {
        private readonly IPendingOrderRepository _pendingOrderRepository;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        /// <summary>
        /// Backing field for IsBusy; it is changed only through the setter so that IsBusyChanged
        /// fires on real transitions.
        /// </summary>
        private bool _isBusy;

        /// <summary>
        /// Commands that have started but not finished; the count reaching zero is what clears
        /// IsBusy.
        /// </summary>
        private readonly List<ITradeCommand> _executingCommands = new List<ITradeCommand>();

        public CancelPendingOrdersService(ITradeCommandFactory tradeCommandFactory, IPendingOrderRepository pendingOrderRepository, ITradingCommandService tradingCommandService)
        {
            _tradeCommandFactory = tradeCommandFactory;
            _pendingOrderRepository = pendingOrderRepository;
            _tradingCommandService = tradingCommandService;
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                // Skips the event when the value does not change, so setting true once per order
                // in a batch raises IsBusyChanged only once.
                if (_isBusy == value)
                    return;

                _isBusy = value;

                IsBusyChanged.Raise();
            }
        }

        public void CancelAll()
        {
            Cancel(_pendingOrderRepository.Items);
        }

        public event Action IsBusyChanged;

        public void Cancel(IEnumerable<IOrder> orders)
        {
            foreach (var pendingOrder in orders)
            {
                CancelOrder(pendingOrder);
            }
        }

        /// <summary>
        /// Uses the same path for each order whether the call came from CancelAll or Cancel; an
        /// empty sequence creates no command and leaves IsBusy as it was.
        /// </summary>
        private void CancelOrder(IOrder pendingOrder)
        {
            IsBusy = true;

            var cancelOrderCommand = _tradeCommandFactory.CancelOrderCommand(pendingOrder);
            // The command is added and its handlers attached before it runs, so a completion
            // raised during execution still finds it in the list to remove.
            _executingCommands.Add(cancelOrderCommand);

            cancelOrderCommand.Done += OnCommandDone;
            cancelOrderCommand.Error += OnCommandError;

            _tradingCommandService.ExecuteCommandWithNotification(cancelOrderCommand);
        }

        /// <summary>
        /// A failed cancel counts as finished, just like a successful one; the error arguments are
        /// not used here beyond releasing the busy state.
        /// </summary>
        private void OnCommandError(ITradeCommand tradeCommand, OrderErrorEventArgs orderErrorEventArgs)
        {
            OnCommandCompleted(tradeCommand);
        }

        private void OnCommandDone(ITradeCommand tradeCommand)
        {
            OnCommandCompleted(tradeCommand);
        }

        private void OnCommandCompleted(ITradeCommand tradeCommand)
        {
            _executingCommands.Remove(tradeCommand);

            // For example, with three commands in flight, the first two completions leave IsBusy
            // true and the third clears it.
            if (_executingCommands.Count == 0)
            {
                IsBusy = false;
            }
        }
    }
}
