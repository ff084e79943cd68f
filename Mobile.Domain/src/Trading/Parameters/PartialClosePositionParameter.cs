/*
 * Close parameters for closing only part of a position. The amount to close is fixed at
 * construction and joins the base values in the text form, in equality and in the hash. The exact
 * type check keeps it from ever equaling a full-close parameter.
 */
using System;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Trading.Parameters
{
    public class PartialClosePositionParameter : ClosePositionParameterBase
    {
        public PartialClosePositionParameter(IPosition position, Size sizeToClose, string method, VwapCalculationMode vwapCalculationMode): base(position, method, vwapCalculationMode)
        {
            SizeToClose = sizeToClose;
        }

        public Size SizeToClose { get; }

        public override string ToString()
        {
            return $"{base.ToString()}, {nameof(SizeToClose)}: {SizeToClose}";
        }

        protected bool Equals(PartialClosePositionParameter other)
        {
            // SizeToClose goes through object.Equals, so it relies on the Size type's own equality
            // and treats two nulls as equal.
            return base.Equals(other) && Equals(SizeToClose, other.SizeToClose);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((PartialClosePositionParameter) obj);
        }

        public override int GetHashCode()
        {
            // A null size adds 0 to the hash, which matches the null-equals-null rule in Equals.
            return base.GetHashCode() * 397 ^ (SizeToClose != null ? SizeToClose.GetHashCode() : 0);
        }
    }
}
