/*
 * Wraps an optional PeriodOfExecution answer. NotSpecified is the shared blank instance; a null
 * value given to the constructor is not blank unless isBlank is true.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>No answer of this question adds to the score.</summary>
    public class PeriodOfExecutionQuestion : QuestionnaireAnswer<Enums.PeriodOfExecution>, IPeriodOfExecutionQuestion
    {
        public static readonly PeriodOfExecutionQuestion NotSpecified = new PeriodOfExecutionQuestion(null, true);

        public PeriodOfExecutionQuestion(Enums.PeriodOfExecution? value, bool isBlank = false) : base(value, 0, isBlank)
        {
        }
    }
}
