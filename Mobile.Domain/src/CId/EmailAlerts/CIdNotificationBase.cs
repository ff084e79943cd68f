/*
 * Base for these notifications: it holds the last update time and the notification type.
 * Subclasses change state and then call RaiseUpdated to fire the Updated event.
 */
namespace Mobile.Domain.CId.EmailAlerts
{
	using System;
	using Account;
	using CId;
	using Core.Tools.Extensions;

	public class CIdNotificationBase : ICIdNotification
	{
		protected CIdNotificationBase(DateTime utcLastUpdateTime, EmailAlertType notificationType)
		{
			UtcLastUpdateTime = utcLastUpdateTime;
			NotificationType = notificationType;
		}

		public DateTime UtcLastUpdateTime { get; protected set; }

		public EmailAlertType NotificationType { get; }

		public event Action Updated;

		protected void RaiseUpdated()
		{
			Updated.Raise();
		}
	}
}
