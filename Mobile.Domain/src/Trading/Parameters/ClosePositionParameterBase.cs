/*
 * Shared state for closing a position. The position, the method string and the VWAP mode are fixed
 * at construction, while the tolerance check, desired VWAP and close-with id can be set
 * afterwards. Equality compares all six values and requires the exact runtime type to match. The
 * hash mixes the same six values in the same order, so equal instances hash alike.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Trading.Parameters
{
    public abstract class ClosePositionParameterBase
    {
        protected ClosePositionParameterBase(IPosition position, string method, VwapCalculationMode vwapCalculationMode)
        {
            Position = position;
            Method = method;
            VwapCalculationMode = vwapCalculationMode;
        }

        public IPosition Position { get; }
        public string Method { get; }
        public VwapCalculationMode VwapCalculationMode { get; }
        /// <summary>
        /// Null means no value was given; the nullable comparisons in Equals treat null as equal
        /// only to null.
        /// </summary>
        public bool? CheckTolerance { get; set; }
        public decimal? DesiredVwap { get; set; }
        public long? CloseWithPositionId { get; set; }

        public override string ToString()
        {
            // VwapCalculationMode is left out of this text even though it takes part in equality
            // and the hash.
            return $"{nameof(Position)}: {Position}, {nameof(CheckTolerance)}: {CheckTolerance}, {nameof(DesiredVwap)}: {DesiredVwap}, {nameof(CloseWithPositionId)}: {CloseWithPositionId}, {nameof(Method)}: {Method}";
        }

        protected bool Equals(ClosePositionParameterBase other)
        {
            // Position goes through object.Equals, so it uses the position type's own equality,
            // and two null positions compare equal.
            return Equals(Position, other.Position) && Method == other.Method && VwapCalculationMode == other.VwapCalculationMode && CheckTolerance == other.CheckTolerance && DesiredVwap == other.DesiredVwap && CloseWithPositionId == other.CloseWithPositionId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((ClosePositionParameterBase) obj);
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiply-and-XOR chain wrap on overflow instead of throwing when
            // the build checks arithmetic.
            unchecked
            {
                var hashCode = (Position != null ? Position.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Method != null ? Method.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ VwapCalculationMode.GetHashCode();
                hashCode = (hashCode * 397) ^ CheckTolerance.GetHashCode();
                hashCode = (hashCode * 397) ^ DesiredVwap.GetHashCode();
                hashCode = (hashCode * 397) ^ CloseWithPositionId.GetHashCode();
                return hashCode;
            }
        }
    }
}
