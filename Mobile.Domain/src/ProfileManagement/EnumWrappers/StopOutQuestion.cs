/*
 * The private constructor limits the answers to three shared instances: NotSpecified, which is
 * blank with a null value, and Yes and No. Callers can therefore compare answers by reference.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>A yes/no answer; neither adds to the score.</summary>
    public class StopOutQuestion : QuestionnaireAnswer<bool>, IStopOutQuestion
    {
        private StopOutQuestion(bool? value, bool isBlank) : base(value, 0, isBlank)
        {
        }

        public static readonly StopOutQuestion NotSpecified = new StopOutQuestion(null, true);
        public static readonly StopOutQuestion Yes = new StopOutQuestion(true, false);
        public static readonly StopOutQuestion No = new StopOutQuestion(false, false);
    }
}
