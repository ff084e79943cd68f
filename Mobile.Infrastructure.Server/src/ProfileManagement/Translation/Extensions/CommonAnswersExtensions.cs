/*
 * Converts the shared proto yes/no answer enum to and from a nullable bool, where null stands for
 * no answer.
 */
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation.Extensions
{
    public static class CommonAnswersExtensions
    {
        /// <summary>
        /// Positive and Yes are true, Negative and No are false; anything else is no answer.
        /// </summary>
        public static bool? ToNullableBoolean(this ProtoCIDPellaroCommonAnswers answer)
        {
            switch (answer)
            {
                case ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersPositive:
                case ProtoCIDPellaroCommonAnswers.Yes:
                    return true;
                case ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNegative:
                case ProtoCIDPellaroCommonAnswers.No:
                    return false;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Writing always uses the Positive/Negative pair, or NotSpecified for null, and never Yes
        /// or No. An incoming Yes therefore becomes true and goes back out as Positive.
        /// </summary>
        public static ProtoCIDPellaroCommonAnswers ToProtoCommonAnswers(this bool? value)
        {
            if (!value.HasValue)
            {
                return ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNotSpecified;
            }

            return value.Value
                ? ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersPositive
                : ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNegative;
        }
    }
}
