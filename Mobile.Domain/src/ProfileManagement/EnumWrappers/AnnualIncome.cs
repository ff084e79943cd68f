/*
 * Wraps an annual income enum value and works out its questionnaire score from that value in the
 * constructor; instances can be created freely and compare by value.
 */
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IAnnualIncome : IQuestionnaireEnum<Enums.AnnualIncome?>
    {
    }

    public class AnnualIncome : IAnnualIncome
    {
        public AnnualIncome(Enums.AnnualIncome? annualIncome, bool isBlank = false)
        {
            Value = annualIncome;
            IsBlank = isBlank;
            Score = GetScore(annualIncome);
        }

        public Enums.AnnualIncome? Value { get; }

        public int Score { get; }

        public bool IsBlank { get; }

        /// <summary>
        /// Range2 scores 2, Range3 scores 3 and Range7 scores 4; every other value, null included,
        /// scores 0.
        /// </summary>
        private static int GetScore(Enums.AnnualIncome? employmentArea)
        {
            switch (employmentArea)
            {
                case Enums.AnnualIncome.Range2:
                    return 2;
                case Enums.AnnualIncome.Range3:
                    return 3;
                case Enums.AnnualIncome.Range7:
                    return 4;
            }
            return 0;
        }

        /// <summary>
        /// Equality looks at Value only, so NotSpecified equals new AnnualIncome(null) even though
        /// IsBlank differs; Score follows from Value, so equal instances always score the same.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as AnnualIncome;
            return other != null && Value == other.Value;

        }

        /// <summary>
        /// A null Value hashes to 0, which keeps the blank case consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public static readonly AnnualIncome NotSpecified = new AnnualIncome(null, true);
    }
}
