/*
 * Dictionary key that pairs a symbol alias with a target term. Two keys are equal only when both
 * are TargetKey of the same runtime type, their aliases match under ordinal string comparison and
 * their terms are equal.
 */
using Mobile.Domain.Trading.Signals;

namespace Mobile.Infrastructure.Trading.Signals.TradingCentral
{
    public class TargetKey
    {
        public TargetKey(string symbolAlias, TargetTerm targetTerm)
        {
            SymbolAlias = symbolAlias;
            TargetTerm = targetTerm;
        }

        public string SymbolAlias { get; }
        public TargetTerm TargetTerm { get; }

        private bool Equals(TargetKey other)
        {
            return string.Equals(SymbolAlias, other.SymbolAlias) && TargetTerm == other.TargetTerm;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Uses an exact type check, so an instance of a derived type never equals a TargetKey.
            if (obj.GetType() != GetType()) return false;
            return Equals((TargetKey)obj);
        }
        public override int GetHashCode()
        {
            unchecked
            {
                // A null alias hashes as 0. The alias hash is multiplied by 397 and XORed with the
                // term's integer value. For example, alias hash 5 and term 2 give 1985 ^ 2 = 1987.
                // The unchecked block lets the multiplication wrap instead of throwing.
                return ((SymbolAlias != null ? SymbolAlias.GetHashCode() : 0) * 397) ^ (int)TargetTerm;
            }
        }
    }
}
