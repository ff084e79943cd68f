/*
 * Wraps an employment area enum value, works out its score in the constructor and compares
 * instances by value, so separately created instances for the same area are interchangeable.
 */
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IEmploymentArea : IQuestionnaireEnum<Enums.EmploymentArea?>
    {
    }

    public class EmploymentArea : IEmploymentArea
    {
        public EmploymentArea(Enums.EmploymentArea? employmentArea, bool isBlank = false)
        {
            Value = employmentArea;
            IsBlank = isBlank;
            Score = GetScore(employmentArea);
        }

        public Enums.EmploymentArea? Value { get; }

        public int Score { get; }

        public bool IsBlank { get; }

        /// <summary>
        /// FinancialServices scores 6 and Banking 4; Administrative, Computers and Legal score 2
        /// each; any other area, and null, scores 0.
        /// </summary>
        private static int GetScore(Enums.EmploymentArea? employmentArea)
        {
            switch (employmentArea)
            {
                case Enums.EmploymentArea.Administrative:
                    return 2;
                case Enums.EmploymentArea.Banking:
                    return 4;
                case Enums.EmploymentArea.FinancialServices:
                    return 6;
                case Enums.EmploymentArea.Computers:
                    return 2;
                case Enums.EmploymentArea.Legal:
                    return 2;
            }
            return 0;
        }

        /// <summary>
        /// Only Value takes part, so NotSpecified equals any EmploymentArea built with a null
        /// value, whatever its IsBlank.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as EmploymentArea;
            return other != null && Value == other.Value;

        }

        /// <summary>
        /// Hashes Value alone so that it agrees with Equals; a null Value hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public static readonly EmploymentArea NotSpecified = new EmploymentArea(null, true);
    }
}
