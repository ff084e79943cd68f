/*
 * Types the questionnaire value as a nullable MarginQuestion, adding no further members.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IMarginQuestion : IQuestionnaireEnum<Enums.MarginQuestion?>
    {
    }
}
