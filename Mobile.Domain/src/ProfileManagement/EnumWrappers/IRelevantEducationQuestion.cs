/*
 * Types the questionnaire value as a nullable RelevantEducation, adding no further members.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IRelevantEducationQuestion : IQuestionnaireEnum<Enums.RelevantEducation?>
    {
    }
}
