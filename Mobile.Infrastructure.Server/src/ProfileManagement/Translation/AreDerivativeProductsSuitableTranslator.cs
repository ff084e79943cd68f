/*
 * Maps the yes/no answer on whether derivative products are suitable between the shared protobuf
 * answer enum and the domain wrapper.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IAreDerivativeProductsSuitableTranslator) })]
	public class AreDerivativeProductsSuitableTranslator : IAreDerivativeProductsSuitableTranslator
	{
		public IAreDerivativeProductsSuitable ToDomain(ProtoCIDPellaroCommonAnswers proto)
		{
			switch (proto)
			{
				case ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNotSpecified:
					return AreDerivativeProductsSuitable.NotSpecified;
				case ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersPositive:
					return AreDerivativeProductsSuitable.Yes;
				case ProtoCIDPellaroCommonAnswers.ProtoCidctidAnswersNegative:
					return AreDerivativeProductsSuitable.No;
				default:
					// Unrecognised proto values are handed to UnknownEnumHelper, with null as the
					// fallback argument and this translator's name, instead of being mapped to
					// NotSpecified.
					return UnknownEnumHelper.HandleUnknownEnumValue<IAreDerivativeProductsSuitable>(proto, null, nameof(AreDerivativeProductsSuitableTranslator));
			}
		}

		public ProtoCIDPellaroCommonAnswers ToProto(IAreDerivativeProductsSuitable domain)
		{
			// The wrapper value is a nullable flag: true becomes Positive and false becomes
			// Negative. A null wrapper or an empty value becomes NotSpecified.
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
