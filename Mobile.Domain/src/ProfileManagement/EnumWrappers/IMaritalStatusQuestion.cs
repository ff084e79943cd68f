/*
 * Types the questionnaire value as a nullable MaritalStatus, adding no further members.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IMaritalStatusQuestion : IQuestionnaireEnum<Enums.MaritalStatus?>
    {
    }
}
