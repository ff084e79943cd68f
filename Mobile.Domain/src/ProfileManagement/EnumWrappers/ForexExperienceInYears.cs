/*
 * Wraps an optional ForexExperienceInYears answer. NotSpecified is the shared blank instance; a
 * null value given to the constructor is not blank unless isBlank is true.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>No answer of this question adds to the score.</summary>
    public class ForexExperienceInYears : QuestionnaireAnswer<Enums.ForexExperienceInYears>, IForexExperienceInYears
    {
        public static readonly ForexExperienceInYears NotSpecified = new ForexExperienceInYears(null, true);

        public ForexExperienceInYears(Enums.ForexExperienceInYears? value, bool isBlank = false) : base(value, 0, isBlank)
        {
        }
    }
}
