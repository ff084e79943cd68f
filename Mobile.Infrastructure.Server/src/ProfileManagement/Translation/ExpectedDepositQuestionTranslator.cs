/*
 * Converts the expected-deposit KYC answer between proto enum and domain wrapper, sharing the
 * numbering rules of ProtoEnumTranslation with the other questionnaire translators.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IExpectedDepositQuestionTranslator) })]
	public class ExpectedDepositQuestionTranslator : IExpectedDepositQuestionTranslator
	{
		public IExpectedDepositQuestion ToDomain(ProtoCIDPellaroKycExpectedDepositQuestion proto)
		{
			// The proto number picks a domain value, then FindAnswer returns the matching
			// non-blank predefined wrapper, or the blank one when none matches.
			return ProtoEnumTranslation.FindAnswer<ExpectedDepositQuestion, Enums.ExpectedDeposit>(ProtoEnumTranslation.ToDomain<ProtoCIDPellaroKycExpectedDepositQuestion, Enums.ExpectedDeposit>(proto));
		}

		public ProtoCIDPellaroKycExpectedDepositQuestion ToProto(IExpectedDepositQuestion domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroKycExpectedDepositQuestion, Enums.ExpectedDeposit>(domain?.Value);
		}
	}
}
