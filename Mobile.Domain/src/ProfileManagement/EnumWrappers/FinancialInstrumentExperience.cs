/*
 * Wraps an optional FinancialInstrumentExperience answer. NotSpecified is the shared blank
 * instance; a null value passed to the public constructor is not blank unless isBlank is true.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>No answer of this question adds to the score.</summary>
    public class FinancialInstrumentExperience : QuestionnaireAnswer<Enums.FinancialInstrumentExperience>, IFinancialInstrumentExperience
    {
        public static readonly FinancialInstrumentExperience NotSpecified = new FinancialInstrumentExperience(null, true);

        public FinancialInstrumentExperience(Enums.FinancialInstrumentExperience? value, bool isBlank = false) : base(value, 0, isBlank)
        {
        }
    }
}
