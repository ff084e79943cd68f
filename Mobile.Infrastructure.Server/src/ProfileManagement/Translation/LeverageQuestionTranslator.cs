/*
 * Translates the leverage KYC question, which travels as the shared common-answers enum, to and
 * from the LeverageQuestion wrapper. Unlike the sibling translators, it uses explicit switches
 * instead of ProtoEnumTranslation and returns the shared Yes, No and NotSpecified members.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(ILeverageQuestionTranslator) })]
	public class LeverageQuestionTranslator : ILeverageQuestionTranslator
	{
		// Both the Positive/Negative and the Yes/No pairs of the common answers are read.
		public ILeverageQuestion ToDomain(ProtoCIDPellaroCommonAnswers proto)
		{
			switch (proto)
			{
				case ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersPositive:
				case ProtoCIDPellaroCommonAnswers.Yes:
					return LeverageQuestion.Yes;
				case ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNegative:
				case ProtoCIDPellaroCommonAnswers.No:
					return LeverageQuestion.No;
				default:
					return LeverageQuestion.NotSpecified;
			}
		}

		// Only a LeverageQuestion exposes the nullable bool Value read here. Any other
		// ILeverageQuestion type, or null, gives null and therefore NotSpecified. Output always
		// uses Positive/Negative, never Yes/No.
		public ProtoCIDPellaroCommonAnswers ToProto(ILeverageQuestion domain)
		{
			var value = (domain as LeverageQuestion)?.Value;
			if (value.HasValue)
			{
				return value.Value ? ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersPositive : ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNegative;
			}
			return ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNotSpecified;
		}
	}
}
