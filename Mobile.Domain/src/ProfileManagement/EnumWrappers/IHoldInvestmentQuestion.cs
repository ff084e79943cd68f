/*
 * Types the questionnaire value as a nullable HoldInvestment, adding no further members.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IHoldInvestmentQuestion : IQuestionnaireEnum<Enums.HoldInvestment?>
    {
    }
}
