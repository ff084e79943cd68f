/*
 * Converts employment status between ProtoCIDPellaroEmploymentStatus and the EmploymentStatus
 * wrapper through ProtoEnumTranslation. A null wrapper sends a null Value outbound.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IEmploymentStatusTranslator) })]
	public class EmploymentStatusTranslator : IEmploymentStatusTranslator
	{
		public IEmploymentStatus ToDomain(ProtoCIDPellaroEmploymentStatus proto)
		{
			var value = ProtoEnumTranslation.ToDomain<ProtoCIDPellaroEmploymentStatus, Enums.EmploymentStatus>(proto);
			return new EmploymentStatus(value, value == null);
		}

		public ProtoCIDPellaroEmploymentStatus ToProto(IEmploymentStatus domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroEmploymentStatus, Enums.EmploymentStatus>(domain?.Value);
		}
	}
}
