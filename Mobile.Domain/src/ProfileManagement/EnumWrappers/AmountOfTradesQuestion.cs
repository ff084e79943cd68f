/*
 * Wraps the AmountOfTrades enum in fixed, scored instances for the questionnaire, built only
 * through New, so the static fields are the whole set of answers.
 */
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IAmountOfTradesQuestion : IQuestionnaireEnum<AmountOfTrades?>
    {
    }

    public class AmountOfTradesQuestion : IAmountOfTradesQuestion
    {
        private AmountOfTradesQuestion(AmountOfTrades? value, int score, bool isBlank)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public AmountOfTrades? Value { get; }

        public int Score { get; }

        public bool IsBlank { get; }

        /// <summary>
        /// isBlank is never passed below, so every instance, NotSpecified included, has IsBlank
        /// false.
        /// </summary>
        private static AmountOfTradesQuestion New(AmountOfTrades? value, int score, bool isBlank = false)
        {
            return new AmountOfTradesQuestion(value, score, isBlank);
        }

        /// <summary>
        /// Unlike most wrappers here, NotSpecified holds a non-null enum member and scores 0 like
        /// Never; the scores are UpTo20Times 3, From20To30Times 5 and MoreThan40Times 10, whatever
        /// the declaration order.
        /// </summary>
        public static readonly AmountOfTradesQuestion NotSpecified = New(Enums.AmountOfTrades.NotSpecified, 0);
        public static readonly AmountOfTradesQuestion Never = New(Enums.AmountOfTrades.Never, 0);
        public static readonly AmountOfTradesQuestion From20To30Times = New(Enums.AmountOfTrades.From20To30Times, 5);
        public static readonly AmountOfTradesQuestion MoreThan40Times = New(Enums.AmountOfTrades.MoreThan40Times, 10);
        public static readonly AmountOfTradesQuestion UpTo20Times = New(Enums.AmountOfTrades.UpTo20Times, 3);
    }
}
