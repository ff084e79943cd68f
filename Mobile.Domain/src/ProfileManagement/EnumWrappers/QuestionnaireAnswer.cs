using System;

namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    /// <summary>
    /// An answer of the verification questionnaire: the chosen value (null when none), its score
    /// and whether the answer is blank. Answers of one type with the same value are equal.
    /// </summary>
    public abstract class QuestionnaireAnswer<T> : IQuestionnaireEnum<T?> where T : struct
    {
        protected QuestionnaireAnswer(T? value, int score, bool isBlank)
        {
            Value = value;
            Score = score;
            IsBlank = isBlank;
        }

        public T? Value { get; }

        public int Score { get; }

        public bool IsBlank { get; }

        public override bool Equals(object obj)
        {
            return obj != null && obj.GetType() == GetType() && Nullable.Equals(Value, ((QuestionnaireAnswer<T>)obj).Value);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
    }
}
