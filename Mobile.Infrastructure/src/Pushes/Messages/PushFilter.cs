/*
 * Rejects pushes whose event_type is NOTIFICATION_CHAT_MESSAGE; pushes with another event_type or
 * none pass.
 */
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Pushes.Messages
{
	[Export(typeof(IPushFilter))]
	public class PushFilter : IPushFilter
	{
		public bool Matches(IPushData pushData)
		{
			if (pushData.Data.TryGetValue("event_type", out var eventType))
			{
				return eventType != "NOTIFICATION_CHAT_MESSAGE";
			}

			return true;
		}
	}
}
