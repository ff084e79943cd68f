/*
 * Types the questionnaire value as a nullable FinancialCommitments, adding no members.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IFinancialCommitmentsQuestion : IQuestionnaireEnum<Enums.FinancialCommitments?>
    {
    }
}
