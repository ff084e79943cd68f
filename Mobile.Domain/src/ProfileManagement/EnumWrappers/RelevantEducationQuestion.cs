/*
 * Wraps an optional RelevantEducation answer. NotSpecified is the shared blank instance; a null
 * value given to the constructor is not blank unless isBlank is true.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>No answer of this question adds to the score.</summary>
    public class RelevantEducationQuestion : QuestionnaireAnswer<Enums.RelevantEducation>, IRelevantEducationQuestion
    {
        public static readonly RelevantEducationQuestion NotSpecified = new RelevantEducationQuestion(null, true);

        public RelevantEducationQuestion(Enums.RelevantEducation? value, bool isBlank = false) : base(value, 0, isBlank)
        {
        }
    }
}
