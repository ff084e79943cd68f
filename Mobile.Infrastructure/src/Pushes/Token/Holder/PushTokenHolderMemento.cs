/*
 * Persisted state holding the device's current push registration token.
 */
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Pushes.Token.Holder
{
	public class PushTokenHolderMemento : IRootMemento
	{
		public string Token { get; set; }
	}
}
