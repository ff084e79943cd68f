/*
 * Types the questionnaire value as a nullable LevelOfEducation, adding no further members.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface ILevelOfEducation : IQuestionnaireEnum<Enums.LevelOfEducation?>
    {
    }
}
