/*
 * Serializable pair of integer bounds with value equality, so two ranges with the same From and To
 * compare equal and hash alike.
 */
using System.Runtime.Serialization;

namespace Mobile.Domain.ProfileManagement
{
    [DataContract(Name = "IncomeRange")]
    public class IntegerRange
    {
        [DataMember(Name = "From", IsRequired = false)]
        public int From { get; set; }

        [DataMember(Name = "To", IsRequired = false)]
        public int To { get; set; }

        protected bool Equals(IntegerRange other)
        {
            return From == other.From && To == other.To;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact type match is required, so a subclass instance never equals an IntegerRange
            // with the same bounds.
            if (obj.GetType() != GetType()) return false;
            return Equals((IntegerRange) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Overflow wraps silently; for From 1 and To 2 the hash is 397 ^ 2 = 399.
                return (From * 397) ^ To;
            }
        }
    }
}
