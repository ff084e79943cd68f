/*
 * Shared base for protections drafted on an order prototype. Symbol, side, size and entry price
 * are read live from the prototype rather than copied. The prototype's Updated event is re-raised
 * as this object's Updated event. Subclasses supply the title, type, price and editing operations.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Protection;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Chart.Trades.PendingOrders.Protection;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    public abstract class OrderPrototypeProtectionBase : IProtection
    {
        protected readonly IOrderPrototype OrderPrototype;

        protected OrderPrototypeProtectionBase(IOrderPrototype orderPrototype)
        {
            OrderPrototype = orderPrototype;
            // This subscription keeps the object attached to the prototype until Dispose runs, so
            // any subclass that overrides Dispose must call this base method.
            OrderPrototype.Updated += RaiseUpdated;
        }

        public ISymbol Symbol => OrderPrototype.Symbol;

        public TradeSide TradeSide => OrderPrototype.TradeSide;

        public Size Size => OrderPrototype.SubmittedSize;

        public decimal EntryPrice => OrderPrototype.EntryPrice;

        public abstract string Title { get; }

        public abstract ProtectionType ProtectionType { get; }

        public abstract decimal? ProtectionPrice { get; }

        /// <summary>
        /// Draft protections can always be removed, whatever their type.
        /// </summary>
        public bool IsRemovable => true;

        public abstract void Scroll(double? price);

        public abstract void RemoveProtection();

        public abstract IPromise<PromiseResult> ModifyProtection(double? newProtectionPrice);

        public event Action Updated;

        private void RaiseUpdated()
        {
            Updated.Raise();
        }

        public virtual void Dispose()
        {
            OrderPrototype.Updated -= RaiseUpdated;
        }
    }
}
