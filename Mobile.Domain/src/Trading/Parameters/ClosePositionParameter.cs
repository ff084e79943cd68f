/*
 * Parameters for fully closing a position. Equality and hash add CloseWithPositionId on top of the
 * base comparison, so two requests match only when all base values and the close-with id agree.
 */
using System;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Trading.Parameters
{
    public class ClosePositionParameter : ClosePositionParameterBase
    {
        public ClosePositionParameter(IPosition position, string method, VwapCalculationMode vwapCalculationMode) : base(position, method, vwapCalculationMode)
        {
        }

        protected bool Equals(ClosePositionParameter other)
        {
            return base.Equals(other) && CloseWithPositionId == other.CloseWithPositionId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check means this never equals a PartialClosePositionParameter, even
            // when all shared values are the same.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((ClosePositionParameter) obj);
        }

        public override int GetHashCode()
        {
            // Multiplication binds before XOR, so this computes (base hash * 397) ^ id hash.
            return base.GetHashCode() * 397 ^ CloseWithPositionId.GetHashCode();
        }
    }
}
