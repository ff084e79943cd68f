namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>No answer of this question adds to the score.</summary>
    public class LevelOfEducation : QuestionnaireAnswer<Enums.LevelOfEducation>, ILevelOfEducation
    {
        public static readonly LevelOfEducation NotSpecified = new LevelOfEducation(null, true);

        public LevelOfEducation(Enums.LevelOfEducation? value, bool isBlank = false) : base(value, 0, isBlank)
        {
        }
    }
}
