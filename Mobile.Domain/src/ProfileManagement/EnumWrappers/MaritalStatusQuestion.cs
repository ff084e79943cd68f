namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>No answer of this question adds to the score.</summary>
    public class MaritalStatusQuestion : QuestionnaireAnswer<Enums.MaritalStatus>, IMaritalStatusQuestion
    {
        public static readonly MaritalStatusQuestion NotSpecified = new MaritalStatusQuestion(null, true);

        public MaritalStatusQuestion(Enums.MaritalStatus? value, bool isBlank = false) : base(value, 0, isBlank)
        {
        }
    }
}
