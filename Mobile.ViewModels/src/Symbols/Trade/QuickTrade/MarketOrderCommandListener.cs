/*
 * Tracks whether the latest market order command assigned to Command has finished, and raises
 * CommandDone when it does. Assigning Command detaches handlers from the previous command, clears
 * the completion flag and attaches to the new one. Any of Done, Error or OrderAccepted from the
 * attached command counts as completion. Completion detaches the handlers, so one assignment
 * produces CommandDone at most once.
 */
using System;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    [Export(InstanceKind.PerSymbol, typeof(IMarketOrderCommandListener))]
    public sealed class MarketOrderCommandListener : IMarketOrderCommandListener
    {
        private IMarketOrderCommand? _command;
        private bool _isCommandComplete;

        public IMarketOrderCommand? Command
        {
            get => _command;
            set
            {
                // Detach before replacing, so late events from the old command cannot mark the new
                // one complete.
                Unsubscribe();
                _isCommandComplete = false;
                _command = value;
                Subscribe();
            }
        }

        public bool IsCommandComplete
        {
            // A null command counts as complete, so nothing reads as pending before a command is
            // assigned or after it is cleared.
            get => _command is null || _isCommandComplete;
            private set => _isCommandComplete = value;
        }

        public event Action? CommandDone;

        private void Subscribe()
        {
            if (_command is null)
            {
                return;
            }
            
            _command.Done += OnMarketOrderCommandDone;
            _command.Error += OnMarketOrderCommandError;
            _command.OrderAccepted += OnMarketOrderCommandOrderAccepted;
        }

        private void OnMarketOrderCommandOrderAccepted(ICreateOrderCommand command) => OnDone();

        private void OnMarketOrderCommandError(ITradeCommand command, OrderErrorEventArgs e) => OnDone();

        private void OnMarketOrderCommandDone(ITradeCommand command) => OnDone();

        private void OnDone()
        {
            // Set before raising, so CommandDone handlers already see IsCommandComplete as true.
            // Detached before raising, so a handler that assigns the next command keeps it attached.
            IsCommandComplete = true;
            Unsubscribe();
            CommandDone.Raise();
        }

        private void Unsubscribe()
        {
            if (_command is null)
            {
                return;
            }
            
            _command.Done -= OnMarketOrderCommandDone;
            _command.Error -= OnMarketOrderCommandError;
            _command.OrderAccepted -= OnMarketOrderCommandOrderAccepted;
        }

        /// <summary>
        /// Only detaches from the current command; Command stays assigned and IsCommandComplete
        /// keeps its last value.
        /// </summary>
        public void Dispose() => Unsubscribe();
    }
}
