/*
 * Types the questionnaire value as a nullable ForexExperienceInYears, adding no further members.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IForexExperienceInYears : IQuestionnaireEnum<Enums.ForexExperienceInYears?>
    {
    }
}
