/*
 * Converts agreement types between the server message enum and the domain enum in both directions.
 * Only the terms agreement is mapped, and any other value is passed to UnknownEnumHelper with
 * Terms as the fallback.
 */
using Mobile.Domain.AgreementConfirmation;
using Mobile.Infrastructure.Server.Services;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Extensions
{
	public static class ProtoCidArgumentTypeExtensions
	{
		public static AgreementType ToDomain(this ProtoCIDAgreementType protoCidAgreementType)
		{
			switch (protoCidAgreementType)
			{
				case ProtoCIDAgreementType.Term:
					return AgreementType.Terms;
			}

			// Unlike the throwing mappers beside it, an unmapped value does not throw here; the
			// helper receives the value, the Terms fallback and this class name.
			return UnknownEnumHelper.HandleUnknownEnumValue(protoCidAgreementType, AgreementType.Terms, 
															   nameof(ProtoCidArgumentTypeExtensions));
		}
		
		public static ProtoCIDAgreementType ToProto(this AgreementType agreementType)
		{
			switch (agreementType)
			{
				case AgreementType.Terms:
					return ProtoCIDAgreementType.Term;
			}

			// The outgoing direction uses the same fallback pattern, so a round trip of Terms
			// returns Terms.
			return UnknownEnumHelper.HandleUnknownEnumValue(agreementType, ProtoCIDAgreementType.Term, 
															   nameof(ProtoCidArgumentTypeExtensions));
		}
	}
}
