/*
 * Converts the maximum-volume KYC answer between its protobuf enum and the domain question in both
 * directions, using the shared ProtoEnumTranslation mapping; it is exported as one shared instance
 * under its interface.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IMaximumVolumeQuestionTranslator) })]
	public class MaximumVolumeQuestionTranslator : IMaximumVolumeQuestionTranslator
	{
		public IMaximumVolumeQuestion ToDomain(ProtoCIDPellaroKycMaximumVolumeQuestion proto)
		{
			var value = ProtoEnumTranslation.ToDomain<ProtoCIDPellaroKycMaximumVolumeQuestion, Enums.MaximumVolume>(proto);
			return new MaximumVolumeQuestion(value, value == null);
		}

		public ProtoCIDPellaroKycMaximumVolumeQuestion ToProto(IMaximumVolumeQuestion domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroKycMaximumVolumeQuestion, Enums.MaximumVolume>(domain?.Value);
		}
	}
}
