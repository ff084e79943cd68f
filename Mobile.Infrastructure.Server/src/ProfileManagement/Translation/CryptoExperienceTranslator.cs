/*
 * Converts crypto-experience answers both ways between the server's proto enum and the domain
 * wrapper, using ProtoEnumTranslation's numbering from 1 in domain-value order.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(ICryptoExperienceTranslator) })]
	public class CryptoExperienceTranslator : ICryptoExperienceTranslator
	{
		public ICryptoExperience ToDomain(ProtoCIDPellaroCryptoExperience proto)
		{
			// Proto 0, or a number past the last answer, gives null and so the wrapper's blank
			// answer.
			return ProtoEnumTranslation.FindAnswer<CryptoExperience, Enums.CryptoExperience>(ProtoEnumTranslation.ToDomain<ProtoCIDPellaroCryptoExperience, Enums.CryptoExperience>(proto));
		}

		public ProtoCIDPellaroCryptoExperience ToProto(ICryptoExperience domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroCryptoExperience, Enums.CryptoExperience>(domain?.Value);
		}
	}
}
