/*
 * Holds the server-side and local counts of invited traders.
 */
namespace Mobile.Domain.Invite
{
	public class InvitedTradersCountMemento
	{
		public int ServerInvitedTradersCount { get; set; }
		public int LocalInvitedTradersCount { get; set; }
	}
}
