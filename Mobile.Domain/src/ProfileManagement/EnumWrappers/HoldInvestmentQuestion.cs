namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>No answer of this question adds to the score.</summary>
    public class HoldInvestmentQuestion : QuestionnaireAnswer<Enums.HoldInvestment>, IHoldInvestmentQuestion
    {
        public static readonly HoldInvestmentQuestion NotSpecified = new HoldInvestmentQuestion(null, true);

        public HoldInvestmentQuestion(Enums.HoldInvestment? value, bool isBlank = false) : base(value, 0, isBlank)
        {
        }
    }
}
