/*
 * The private constructor limits the answers to three shared instances: NotSpecified, which is
 * blank with a null value, and Yes and No. Callers can therefore compare answers by reference.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>A yes/no answer; neither adds to the score.</summary>
    public class LeverageQuestion : QuestionnaireAnswer<bool>, ILeverageQuestion
    {
        private LeverageQuestion(bool? value, bool isBlank) : base(value, 0, isBlank)
        {
        }

        public static readonly LeverageQuestion NotSpecified = new LeverageQuestion(null, true);
        public static readonly LeverageQuestion Yes = new LeverageQuestion(true, false);
        public static readonly LeverageQuestion No = new LeverageQuestion(false, false);
    }
}
