/*
 * Translates the risk-of-losing KYC answer between protobuf and domain form through
 * ProtoEnumTranslation; one exported shared instance handles both directions.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IRiskLosingQuestionTranslator) })]
	public class RiskLosingQuestionTranslator : IRiskLosingQuestionTranslator
	{
		public IRiskLosingQuestion ToDomain(ProtoCIDPellaroKycRiskLosingQuestion proto)
		{
			var value = ProtoEnumTranslation.ToDomain<ProtoCIDPellaroKycRiskLosingQuestion, Enums.RiskLosing>(proto);
			return new RiskLosingQuestion(value, value == null);
		}

		public ProtoCIDPellaroKycRiskLosingQuestion ToProto(IRiskLosingQuestion domain)
		{
			// domain?.Value lets a null question through without a NullReferenceException; in that
			// case ProtoEnumTranslation receives null.
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroKycRiskLosingQuestion, Enums.RiskLosing>(domain?.Value);
		}
	}
}
