/*
 * Converts the hold-investment KYC question between its proto enum and the HoldInvestmentQuestion
 * wrapper through ProtoEnumTranslation. A null wrapper is sent as a null Value.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IHoldInvestmentQuestionTranslator) })]
	public class HoldInvestmentQuestionTranslator : IHoldInvestmentQuestionTranslator
	{
		public IHoldInvestmentQuestion ToDomain(ProtoCIDPellaroKycHoldInvestmentQuestion proto)
		{
			var value = ProtoEnumTranslation.ToDomain<ProtoCIDPellaroKycHoldInvestmentQuestion, Enums.HoldInvestment>(proto);
			// The wrapper's flag is true exactly when no domain value came back.
			return new HoldInvestmentQuestion(value, value == null);
		}

		public ProtoCIDPellaroKycHoldInvestmentQuestion ToProto(IHoldInvestmentQuestion domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroKycHoldInvestmentQuestion, Enums.HoldInvestment>(domain?.Value);
		}
	}
}
