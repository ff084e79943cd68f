/*
 * Converts the total-estimated-net-worth answer between the protobuf enum and the domain value
 * object with ProtoEnumTranslation; it is exported as one shared instance.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.EnumWrappers;
using Enums = Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(ITotalEstimatedNetWorthTranslator) })]
	public class TotalEstimatedNetWorthTranslator : ITotalEstimatedNetWorthTranslator
	{
		public ITotalEstimatedNetWorth ToDomain(ProtoCIDPellaroTotalEstimatedNetWorth proto)
		{
			var value = ProtoEnumTranslation.ToDomain<ProtoCIDPellaroTotalEstimatedNetWorth, Enums.TotalEstimatedNetWorth>(proto);
			// The object is built even when mapping fails; its second argument records that the
			// value came back null.
			return new TotalEstimatedNetWorth(value, value == null);
		}

		public ProtoCIDPellaroTotalEstimatedNetWorth ToProto(ITotalEstimatedNetWorth domain)
		{
			return ProtoEnumTranslation.ToProto<ProtoCIDPellaroTotalEstimatedNetWorth, Enums.TotalEstimatedNetWorth>(domain?.Value);
		}
	}
}
