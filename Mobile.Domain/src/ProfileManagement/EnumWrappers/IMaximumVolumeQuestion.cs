/*
 * Types the questionnaire value as a nullable MaximumVolume, adding no further members.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IMaximumVolumeQuestion : IQuestionnaireEnum<Enums.MaximumVolume?>
    {
    }
}
