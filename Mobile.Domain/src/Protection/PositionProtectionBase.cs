/*
 * Holds what stop loss and take profit share: values are read live from the position, and its
 * Updated event is passed on. Subclasses supply the title, type, price and ModifyProtection. Each
 * subclass puts the new price on its own side and the position's current value on the other side,
 * then calls SendModification. The constructor subscribes to the position, so Dispose must be
 * called to detach.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Commands;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Protection
{
    /// <summary>
    /// A stop loss or take profit of an open position. Dragging changes nothing until the new price is
    /// sent as a position modification that keeps the other protection as it is.
    /// </summary>
    public abstract class PositionProtectionBase : IPositionProtection, IDisposable
    {
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        protected PositionProtectionBase(IPosition position, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService)
        {
            Position = position;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            Position.Updated += OnPositionUpdated;
        }

        public event Action Updated;

        public IPosition Position { get; }

        public abstract string Title { get; }

        public abstract ProtectionType ProtectionType { get; }

        public abstract decimal? ProtectionPrice { get; }

        public ISymbol Symbol => Position.Symbol;

        public TradeSide TradeSide => Position.TradeSide;

        public Size Size => Position.Size;

        public decimal EntryPrice => Position.EntryPrice;

        public bool IsRemovable => true;

        public void Scroll(double? price)
        {
        }

        public void RemoveProtection()
        {
            // Removal sends a null price for this side. The promise is dropped, so the result is
            // not reported to the caller.
            ModifyProtection(null);
        }

        public abstract IPromise<PromiseResult> ModifyProtection(double? newProtectionPrice);

        protected IPromise<PromiseResult> SendModification(decimal? stopLoss, decimal? takeProfit)
        {
            // The stop loss keeps the position's trailing and guaranteed flags and its trigger
            // method, which falls back to the enum default when null. The take profit is passed as
            // a plain price.
            var absoluteStopLoss = AbsoluteStopLoss.TryCreate(stopLoss, Position.StopLossTriggerMethod ?? default(OrderTriggerMethod),
                Position.IsStopLossTrailing, Position.IsGuaranteedStopLoss);
            var command = _tradeCommandFactory.ModifyPositionCommand(Position, absoluteStopLoss, takeProfit);
            var promise = new Promise<PromiseResult>();
            // The handlers go on before execution, so a result raised while the command runs still
            // reaches the promise.
            command.Done += _ => promise.RaiseCompleted(PromiseResult.Success);
            command.Error += (_, __) => promise.RaiseCompleted(PromiseResult.Failure);
            _tradingCommandService.ExecuteCommandWithNotification(command);
            return promise;
        }

        /// <summary>
        /// The updated position argument is dropped; listeners only learn that something changed.
        /// </summary>
        private void OnPositionUpdated(IPosition position)
        {
            Updated.Raise();
        }

        public void Dispose()
        {
            Position.Updated -= OnPositionUpdated;
        }
    }
}
