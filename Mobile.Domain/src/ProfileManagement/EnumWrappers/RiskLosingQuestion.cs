namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>No answer of this question adds to the score.</summary>
    public class RiskLosingQuestion : QuestionnaireAnswer<Enums.RiskLosing>, IRiskLosingQuestion
    {
        public static readonly RiskLosingQuestion NotSpecified = new RiskLosingQuestion(null, true);

        public RiskLosingQuestion(Enums.RiskLosing? value, bool isBlank = false) : base(value, 0, isBlank)
        {
        }
    }
}
