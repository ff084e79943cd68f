/*
 * Wraps a yes/no answer on whether derivative products are suitable as three fixed instances, with
 * a null Value marking an unanswered question.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IAreDerivativeProductsSuitable : IQuestionnaireEnum<bool?>
    {
    }

    public class AreDerivativeProductsSuitable : IAreDerivativeProductsSuitable
    {
        private AreDerivativeProductsSuitable(bool? value, int score, bool isBlank = false)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public bool? Value { get; }

        public int Score { get; }

        public bool IsBlank { get; }

        /// <summary>
        /// Only Yes adds to the score, with 10; No and the blank NotSpecified both score 0, so
        /// IsBlank is what tells them apart.
        /// </summary>
        public static readonly AreDerivativeProductsSuitable NotSpecified = new AreDerivativeProductsSuitable(null, 0, true);
        public static readonly AreDerivativeProductsSuitable Yes = new AreDerivativeProductsSuitable(true, 10);
        public static readonly AreDerivativeProductsSuitable No = new AreDerivativeProductsSuitable(false, 0);
    }
}
