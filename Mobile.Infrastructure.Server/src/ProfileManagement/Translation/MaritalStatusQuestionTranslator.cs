/*
 * Translates the marital-status KYC question between its proto enum and the MaritalStatusQuestion
 * wrapper, leaving the enum mapping itself to ProtoEnumTranslation in both directions.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IMaritalStatusQuestionTranslator) })]
	public class MaritalStatusQuestionTranslator : IMaritalStatusQuestionTranslator
	{
		public IMaritalStatusQuestion ToDomain(ProtoCIDPellaroKycMaritalStatusQuestion proto)
		{
			var value = ProtoEnumTranslation.ToDomain<ProtoCIDPellaroKycMaritalStatusQuestion, Enums.MaritalStatus>(proto);
			// Every proto input yields a wrapper. The flag argument is true when the proto value
			// had no MaritalStatus counterpart, in which case Value is null.
			return new MaritalStatusQuestion(value, value == null);
		}

		public ProtoCIDPellaroKycMaritalStatusQuestion ToProto(IMaritalStatusQuestion domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroKycMaritalStatusQuestion, Enums.MaritalStatus>(domain?.Value);
		}
	}
}
