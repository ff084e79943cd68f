/*
 * Translates the trading-purpose KYC answer between protobuf and domain form via
 * ProtoEnumTranslation; it is exported as one shared instance.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(ITradingPurposeQuestionTranslator) })]
	public class TradingPurposeQuestionTranslator : ITradingPurposeQuestionTranslator
	{
		public ITradingPurposeQuestion ToDomain(ProtoCIDPellaroKycTradingPurposeQuestion proto)
		{
			// Unlike the sibling translators, this one constructs no new object: the mapped value,
			// possibly null, is handed to FindAnswer, and whatever FindAnswer returns is the
			// result.
			return ProtoEnumTranslation.FindAnswer<TradingPurposeQuestion, Enums.TradingPurpose>(ProtoEnumTranslation.ToDomain<ProtoCIDPellaroKycTradingPurposeQuestion, Enums.TradingPurpose>(proto));
		}

		public ProtoCIDPellaroKycTradingPurposeQuestion ToProto(ITradingPurposeQuestion domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroKycTradingPurposeQuestion, Enums.TradingPurpose>(domain?.Value);
		}
	}
}
