/*
 * Common base for protection entries built over a position prototype. It exposes the prototype's
 * symbol, side, size and entry price and re-raises the prototype's Updated event as its own
 * Updated. Subclasses supply the title, type, price and editing operations.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Protection;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    public abstract class PositionPrototypeProtectionBase : IPositionProtection
    {
        protected readonly IPositionPrototype NewPositionPrototype;

        public abstract string Title { get; }

        public abstract ProtectionType ProtectionType { get; }

        public abstract decimal? ProtectionPrice { get; }

        public event Action Updated;

        public ISymbol Symbol => NewPositionPrototype.Symbol;

        /// <summary>
        /// The casts select the ITradeSideInfo and IPositionForCalculation implementations of
        /// TradeSide and EntryPrice on the prototype.
        /// </summary>
        public TradeSide TradeSide => ((Mobile.Domain.Equality.ITradeSideInfo)NewPositionPrototype).TradeSide;

        public Domain.Sizes.Size Size => NewPositionPrototype.Size;

        public decimal EntryPrice => ((Mobile.Domain.Equality.IPositionForCalculation)NewPositionPrototype).EntryPrice;

        public abstract void Scroll(double? price);

        public abstract void RemoveProtection();

        public bool IsRemovable { get; } = true;

        public abstract IPromise<PromiseResult> ModifyProtection(double? newProtectionPrice);

        public Domain.Trading.Positions.IPosition Position => NewPositionPrototype;

        protected PositionPrototypeProtectionBase(IPositionPrototype positionPrototype)
        {
            NewPositionPrototype = positionPrototype;
            // The subscription lasts until Dispose removes it, so subclasses that override Dispose
            // must call this version to detach.
            NewPositionPrototype.Updated += OnPositionPrototypeUpdated;
        }

        private void OnPositionPrototypeUpdated(Domain.Trading.Positions.IPosition position)
        {
            Updated.Raise();
        }

        public virtual void Dispose()
        {
            NewPositionPrototype.Updated -= OnPositionPrototypeUpdated;
        }
    }
}
