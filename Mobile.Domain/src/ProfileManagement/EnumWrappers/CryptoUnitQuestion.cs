/*
 * Turns the crypto unit answer into one of five fixed instances with a score, so the questionnaire
 * can weigh which unit was chosen.
 */
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface ICryptoUnitQuestion : IQuestionnaireEnum<Enums.CryptoUnitQuestion?>
    {
    }

    public class CryptoUnitQuestion : ICryptoUnitQuestion
    {
        private CryptoUnitQuestion(Enums.CryptoUnitQuestion? value, int score, bool isBlank = false)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public Enums.CryptoUnitQuestion? Value { get; }

        public int Score { get; }

        public bool IsBlank { get; }

        public static readonly CryptoUnitQuestion NotSpecified = new CryptoUnitQuestion(null, 0, true);
        /// <summary>
        /// Only Value1, exposed as Bitcoin, earns points (10); the other three units score 0 just
        /// like the blank NotSpecified, so only IsBlank separates an unanswered question from a
        /// zero-score choice.
        /// </summary>
        public static readonly CryptoUnitQuestion Bitcoin = new CryptoUnitQuestion(Enums.CryptoUnitQuestion.Value1, 10);
        public static readonly CryptoUnitQuestion Ethereum = new CryptoUnitQuestion(Enums.CryptoUnitQuestion.Value2, 0);
        public static readonly CryptoUnitQuestion Litecoin = new CryptoUnitQuestion(Enums.CryptoUnitQuestion.Value3, 0);
        public static readonly CryptoUnitQuestion Ripple = new CryptoUnitQuestion(Enums.CryptoUnitQuestion.Value4, 0);
    }
}
