/*
 * Types the questionnaire value as a nullable RiskLosing, adding no further members.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IRiskLosingQuestion : IQuestionnaireEnum<Enums.RiskLosing?>
    {
    }
}
