/*
 * Maps expected deposit bands to fixed instances whose scores rise with the band; the private
 * constructor and New limit the set to the static fields.
 */
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IExpectedDepositQuestion : IQuestionnaireEnum<Enums.ExpectedDeposit?>
    {
    }

    public class ExpectedDepositQuestion : IExpectedDepositQuestion
    {
        private ExpectedDepositQuestion(Enums.ExpectedDeposit? value, int score, bool isBlank)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public Enums.ExpectedDeposit? Value { get; }

        public int Score { get; }

        public bool IsBlank { get; }

        private static ExpectedDepositQuestion New(Enums.ExpectedDeposit? value, int score, bool isBlank = false)
        {
            return new ExpectedDepositQuestion(value, score, isBlank);
        }




        /// <summary>
        /// NotSpecified is typed as the concrete class, while the bands are typed as
        /// IExpectedDepositQuestion, so callers see only the interface members of the bands.
        /// </summary>
        public static readonly ExpectedDepositQuestion NotSpecified = New(null, 0, true);
        /// <summary>
        /// Less10000 scores 0, Between10001And50000 2, Between50001And100000 3 and More100001 5;
        /// only NotSpecified is blank and has a null Value.
        /// </summary>
        public static readonly IExpectedDepositQuestion Less10000 = New(Enums.ExpectedDeposit.Less10000Euro, 0);

        public static readonly IExpectedDepositQuestion Between10001And50000 =
            New(Enums.ExpectedDeposit.Between10001To50000Euro, 2);

        public static readonly IExpectedDepositQuestion Between50001And100000 =
            New(Enums.ExpectedDeposit.Between50001To100000Euro, 3);

        public static readonly IExpectedDepositQuestion More100001 = New(Enums.ExpectedDeposit.MoreThan100001Euro, 5);
    }
}
