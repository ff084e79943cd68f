/*
 * Wraps an employment status enum value and scores it in the constructor; instances with the same
 * Value are equal and hash alike.
 */
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IEmploymentStatus : IQuestionnaireEnum<Enums.EmploymentStatus?>
    {
    }

    public class EmploymentStatus : IEmploymentStatus
    {
        public EmploymentStatus(Enums.EmploymentStatus? employmentStatus, bool isBlank = false)
        {
            Value = employmentStatus;
            IsBlank = isBlank;
            Score = GetScore(employmentStatus);
        }

        public Enums.EmploymentStatus? Value { get; }

        public int Score { get; }

        public bool IsBlank { get; }

        /// <summary>
        /// Employed and SelfEmployed fall through to the same case and score 5; every other status,
        /// and null, scores 0.
        /// </summary>
        private static int GetScore(Enums.EmploymentStatus? employmentStatus)
        {
            switch (employmentStatus)
            {
                case Enums.EmploymentStatus.Employed:
                case Enums.EmploymentStatus.SelfEmployed:
                    return 5;
            }
            return 0;
        }

        /// <summary>
        /// IsBlank and Score are not compared, but Score depends only on Value, so equal instances
        /// always score the same.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as EmploymentStatus;
            return other != null && Value == other.Value;

        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public static readonly EmploymentStatus NotSpecified = new EmploymentStatus(null, true);
    }
}
