/*
 * Translates the financial-commitments KYC question between its proto enum and the
 * FinancialCommitmentsQuestion wrapper, with ProtoEnumTranslation doing the enum mapping in both
 * directions.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IFinancialCommitmentsQuestionTranslator) })]
	public class FinancialCommitmentsQuestionTranslator : IFinancialCommitmentsQuestionTranslator
	{
		public IFinancialCommitmentsQuestion ToDomain(ProtoCIDPellaroKycFinancialCommitmentsQuestion proto)
		{
			var value = ProtoEnumTranslation.ToDomain<ProtoCIDPellaroKycFinancialCommitmentsQuestion, Enums.FinancialCommitments>(proto);
			// The flag passed with the value is true only when the proto number had no domain
			// counterpart, so callers get a wrapper, never null, for every input.
			return new FinancialCommitmentsQuestion(value, value == null);
		}

		public ProtoCIDPellaroKycFinancialCommitmentsQuestion ToProto(IFinancialCommitmentsQuestion domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroKycFinancialCommitmentsQuestion, Enums.FinancialCommitments>(domain?.Value);
		}
	}
}
