/*
 * Maps the stop-out answer between the shared common-answers protobuf enum and the domain
 * StopOutQuestion static members Yes, No and NotSpecified.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IStopOutQuestionTranslator) })]
	public class StopOutQuestionTranslator : IStopOutQuestionTranslator
	{
		// Both the Positive/Negative and the Yes/No pairs of the common answers are read.
		public IStopOutQuestion ToDomain(ProtoCIDPellaroCommonAnswers proto)
		{
			switch (proto)
			{
				case ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersPositive:
				case ProtoCIDPellaroCommonAnswers.Yes:
					return StopOutQuestion.Yes;
				case ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNegative:
				case ProtoCIDPellaroCommonAnswers.No:
					return StopOutQuestion.No;
				// Any other enum value, including the explicit not-specified one, becomes
				// NotSpecified.
				default:
					return StopOutQuestion.NotSpecified;
			}
		}

		public ProtoCIDPellaroCommonAnswers ToProto(IStopOutQuestion domain)
		{
			// A null domain object, or an IStopOutQuestion that is not a StopOutQuestion, leaves
			// value null and falls through to NotSpecified.
			var value = (domain as StopOutQuestion)?.Value;
			if (value.HasValue)
			{
				// Writing always uses the Positive/Negative pair and never Yes/No, so a Yes that
				// is read in goes back out as Positive.
				return value.Value ? ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersPositive : ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNegative;
			}
			return ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNotSpecified;
		}
	}
}
