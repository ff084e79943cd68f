/*
 * Converts the crypto-unit KYC question between proto enum and domain wrapper; proto number n is
 * the n-th domain value in ascending order.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(ICryptoUnitQuestionTranslator) })]
	public class CryptoUnitQuestionTranslator : ICryptoUnitQuestionTranslator
	{
		public ICryptoUnitQuestion ToDomain(ProtoCIDPellaroKycCryptoUnitQuestion proto)
		{
			return ProtoEnumTranslation.FindAnswer<CryptoUnitQuestion, Enums.CryptoUnitQuestion>(ProtoEnumTranslation.ToDomain<ProtoCIDPellaroKycCryptoUnitQuestion, Enums.CryptoUnitQuestion>(proto));
		}

		public ProtoCIDPellaroKycCryptoUnitQuestion ToProto(ICryptoUnitQuestion domain)
		{
			// A null wrapper or null value is sent as 0; the third domain value in order is sent
			// as 3.
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroKycCryptoUnitQuestion, Enums.CryptoUnitQuestion>(domain?.Value);
		}
	}
}
