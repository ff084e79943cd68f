namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>No answer of this question adds to the score.</summary>
    public class MaximumVolumeQuestion : QuestionnaireAnswer<Enums.MaximumVolume>, IMaximumVolumeQuestion
    {
        public static readonly MaximumVolumeQuestion NotSpecified = new MaximumVolumeQuestion(null, true);

        public MaximumVolumeQuestion(Enums.MaximumVolume? value, bool isBlank = false) : base(value, 0, isBlank)
        {
        }
    }
}
