/*
 * Converts the margin KYC question between ProtoCIDPellaroKycMarginQuestion and the MarginQuestion
 * wrapper using ProtoEnumTranslation. Outbound, a null wrapper sends a null Value.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IMarginQuestionTranslator) })]
	public class MarginQuestionTranslator : IMarginQuestionTranslator
	{
		public IMarginQuestion ToDomain(ProtoCIDPellaroKycMarginQuestion proto)
		{
			var value = ProtoEnumTranslation.ToDomain<ProtoCIDPellaroKycMarginQuestion, Enums.MarginQuestion>(proto);
			return new MarginQuestion(value, value == null);
		}

		public ProtoCIDPellaroKycMarginQuestion ToProto(IMarginQuestion domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroKycMarginQuestion, Enums.MarginQuestion>(domain?.Value);
		}
	}
}
