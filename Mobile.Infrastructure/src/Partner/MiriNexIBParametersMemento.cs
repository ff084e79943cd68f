/*
 * Persisted partner parameters, all nullable so that an unset value survives saving, plus the
 * mapper entries that read and write each one under the name given by nameof.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Partner
{
	public class MiriNexIBParametersMemento : IRootMemento
	{
		public string? Nickname { get; set; }
		public string? InviteLink { get; set; }
		public ulong? PartnerIdRequestTimestamp { get; set; }
		public string? PartnerId { get; set; }
	}

	public class MiriNexIBParametersMementoMap : ClassMap<MiriNexIBParametersMemento>
	{
		public MiriNexIBParametersMementoMap()
		{
			// Each entry pairs a name string with a getter and setter, so renaming a property also
			// changes its mapped name.
			Map(nameof(MiriNexIBParametersMemento.Nickname), t => t.Nickname, (t, value) => t.Nickname = value);
			Map(nameof(MiriNexIBParametersMemento.InviteLink), t => t.InviteLink,
				(t, value) => t.InviteLink = value);
			Map(nameof(MiriNexIBParametersMemento.PartnerIdRequestTimestamp),
				t => t.PartnerIdRequestTimestamp, (t, value) => t.PartnerIdRequestTimestamp = value);
			Map(nameof(MiriNexIBParametersMemento.PartnerId), t => t.PartnerId,
				(t, value) => t.PartnerId = value);
		}
	}
}
