/*
 * Questionnaire answer wrapper pairing a covariant value with its score.
 */
namespace Mobile.Domain.ProfileManagement.EnumWrappers
{
    public interface IQuestionnaireEnum<out T> : IIsBlankProvider
    {
        T Value { get; }

        int Score { get; }
    }
}
