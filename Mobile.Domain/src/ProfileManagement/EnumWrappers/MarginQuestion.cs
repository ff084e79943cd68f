namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>No answer of this question adds to the score.</summary>
    public class MarginQuestion : QuestionnaireAnswer<Enums.MarginQuestion>, IMarginQuestion
    {
        public static readonly MarginQuestion NotSpecified = new MarginQuestion(null, true);

        public MarginQuestion(Enums.MarginQuestion? value, bool isBlank = false) : base(value, 0, isBlank)
        {
        }
    }
}
