/*
 * Wraps an optional TotalEstimatedNetWorth enum value together with a score and a blank flag. The
 * score is computed once in the constructor. Equality and hashing look only at the wrapped value,
 * so two wrappers with the same Value match whatever their IsBlank.
 */
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>
    /// The class shares its name with the enum, so inside this namespace the enum must be written
    /// as Enums.TotalEstimatedNetWorth.
    /// </summary>
    public class TotalEstimatedNetWorth : ITotalEstimatedNetWorth
    {
        public TotalEstimatedNetWorth(Enums.TotalEstimatedNetWorth? totalEstimatedNetWorth, bool isBlank = false)
        {
            Value = totalEstimatedNetWorth;
            IsBlank = isBlank;
            // The score is fixed at construction; for example, Range3 stores 3 and null stores 0.
            Score = GetScore(totalEstimatedNetWorth);
        }

        public Enums.TotalEstimatedNetWorth? Value { get; }
        public int Score { get; }
        public bool IsBlank { get; }

        /// <summary>
        /// NotSpecified holds null with IsBlank set to true. Because Equals ignores IsBlank, it is
        /// also equal to a new TotalEstimatedNetWorth(null).
        /// </summary>
        public static readonly TotalEstimatedNetWorth NotSpecified = new TotalEstimatedNetWorth(null, true);

        /// <summary>
        /// Range2 scores 2, Range3 scores 3 and Range4 scores 5. Range1, Range5 to Range7 and null
        /// all fall through to 0.
        /// </summary>
        private static int GetScore(Enums.TotalEstimatedNetWorth? totalEstimatedNetWorth)
        {
            if (totalEstimatedNetWorth != null)
            {
                switch (totalEstimatedNetWorth.Value)
                {
                    case Enums.TotalEstimatedNetWorth.Range2:
                        return 2;
                    case Enums.TotalEstimatedNetWorth.Range3:
                        return 3;
                    case Enums.TotalEstimatedNetWorth.Range4:
                        return 5;
                }
            }

            return 0;
        }

        public override bool Equals(object obj)
        {
            return obj is TotalEstimatedNetWorth item && Value == item.Value;
        }

        public override int GetHashCode()
        {
            // Hashes on Value alone, with null giving 0, which keeps hashing consistent with
            // Equals.
            return Value == null ? 0 : Value.GetHashCode();
        }
    }
}
