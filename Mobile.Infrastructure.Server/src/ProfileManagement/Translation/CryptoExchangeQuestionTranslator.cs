/*
 * Maps the crypto exchange answer between the shared yes/no/not-specified protobuf enum and the
 * domain wrapper, in both directions.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(ICryptoExchangeQuestionTranslator) })]
	public class CryptoExchangeQuestionTranslator : ICryptoExchangeQuestionTranslator
	{
		public ICryptoExchangeQuestion ToDomain(ProtoCIDPellaroCommonAnswers proto)
		{
			switch (proto)
			{
				case ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNotSpecified:
					return CryptoExchangeQuestion.NotSpecified;
				case ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersPositive:
					return CryptoExchangeQuestion.Yes;
				case ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNegative:
					return CryptoExchangeQuestion.No;
				default:
					// Unrecognised values go to UnknownEnumHelper, with a null fallback argument
					// and this translator's name, rather than to NotSpecified.
					return UnknownEnumHelper.HandleUnknownEnumValue<ICryptoExchangeQuestion>(proto, null, nameof(CryptoExchangeQuestionTranslator));
			}
		}

		public ProtoCIDPellaroCommonAnswers ToProto(ICryptoExchangeQuestion domain)
		{
			var value = domain?.Value;
			if (value.HasValue)
			{
				return value.Value
					? ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersPositive
					: ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNegative;
			}
			return ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNotSpecified;
		}
	}
}
