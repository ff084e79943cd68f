using Mobile.Domain.Persistence;

namespace Mobile.Domain.Invite
{
	/// <summary>
	/// Map for the per-PellaRo memento; all mapping comes from the base map.
	/// </summary>
	public class InvitedTradersCountPerPellaRoMementoMap
		: PerPellaroMementoBaseMap<InvitedTradersCountPerPellaRoMemento, InvitedTradersCountMemento>
	{
	}
}
