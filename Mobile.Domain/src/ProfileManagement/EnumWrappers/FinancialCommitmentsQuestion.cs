/*
 * Wraps an optional FinancialCommitments answer. NotSpecified is the shared blank instance; a null
 * value passed to the public constructor is not blank unless isBlank is true.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>No answer of this question adds to the score.</summary>
    public class FinancialCommitmentsQuestion : QuestionnaireAnswer<Enums.FinancialCommitments>, IFinancialCommitmentsQuestion
    {
        public static readonly FinancialCommitmentsQuestion NotSpecified = new FinancialCommitmentsQuestion(null, true);

        public FinancialCommitmentsQuestion(Enums.FinancialCommitments? value, bool isBlank = false) : base(value, 0, isBlank)
        {
        }
    }
}
