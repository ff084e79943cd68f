/*
 * Registers both invited-traders counters of InvitedTradersCountMemento with the mapper by name,
 * each with a getter and a setter on the memento.
 */
using Core.Mapper.Configuration;

namespace Mobile.Domain.Invite
{
	public class InvitedTradersCountMementoMap : ClassMap<InvitedTradersCountMemento>
	{
		public InvitedTradersCountMementoMap()
		{
			Map(
				name: "ServerInvitedTradersCount",
				get: x => x.ServerInvitedTradersCount,
				set: (t, value) => t.ServerInvitedTradersCount = value);
			
			Map(
				name: "LocalInvitedTradersCount",
				get: x => x.LocalInvitedTradersCount,
				set: (t, value) => t.LocalInvitedTradersCount = value);
		}
	}
}
