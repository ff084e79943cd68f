/*
 * Types the questionnaire value as a nullable PeriodOfExecution, adding no further members.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IPeriodOfExecutionQuestion : IQuestionnaireEnum<Enums.PeriodOfExecution?>
    {
    }
}
