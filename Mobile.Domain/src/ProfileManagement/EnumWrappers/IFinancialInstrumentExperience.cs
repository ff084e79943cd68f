/*
 * Types the questionnaire value as a nullable FinancialInstrumentExperience, adding no members.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IFinancialInstrumentExperience : IQuestionnaireEnum<Enums.FinancialInstrumentExperience?>
    {
    }
}
