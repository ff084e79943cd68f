/*
 * Wraps a yes/no crypto exchange answer as three fixed, scored instances; the private constructor
 * keeps the set closed.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface ICryptoExchangeQuestion : IQuestionnaireEnum<bool?>
    {
    }

    public class CryptoExchangeQuestion : ICryptoExchangeQuestion
    {
        private CryptoExchangeQuestion(bool? value, int score, bool isBlank = false)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public bool? Value { get; }

        public int Score { get; }

        public bool IsBlank { get; }

        /// <summary>
        /// Yes scores 8 and No 0; NotSpecified also scores 0 but is the only instance with a null
        /// Value and IsBlank true.
        /// </summary>
        public static readonly CryptoExchangeQuestion NotSpecified = new CryptoExchangeQuestion(null, 0, true);
        public static readonly CryptoExchangeQuestion Yes = new CryptoExchangeQuestion(true, 8);
        public static readonly CryptoExchangeQuestion No = new CryptoExchangeQuestion(false, 0);
    }
}
