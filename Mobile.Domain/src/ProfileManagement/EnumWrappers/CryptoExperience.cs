/*
 * Pairs each crypto experience enum value with a fixed score in a closed set of instances; the
 * private constructor means the static fields are the only ones.
 */
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface ICryptoExperience : IQuestionnaireEnum<Enums.CryptoExperience?>
    {
    }

    public class CryptoExperience : ICryptoExperience
    {
        private CryptoExperience(Enums.CryptoExperience? value, int score, bool isBlank = false)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public Enums.CryptoExperience? Value { get; }

        public int Score { get; }

        public bool IsBlank { get; }

        /// <summary>
        /// Scores go 0, 1, 2 and 3 for One to Four and jump to 8 for Five; NotSpecified has a null
        /// Value, IsBlank true and a score of 0.
        /// </summary>
        public static readonly CryptoExperience NotSpecified = new CryptoExperience(null, 0, true);
        public static readonly CryptoExperience One = new CryptoExperience(Enums.CryptoExperience.Value1, 0);
        public static readonly CryptoExperience Two = new CryptoExperience(Enums.CryptoExperience.Value2, 1);
        public static readonly CryptoExperience Three = new CryptoExperience(Enums.CryptoExperience.Value3, 2);
        public static readonly CryptoExperience Four = new CryptoExperience(Enums.CryptoExperience.Value4, 3);
        public static readonly CryptoExperience Five = new CryptoExperience(Enums.CryptoExperience.Value5, 8);
    }
}
