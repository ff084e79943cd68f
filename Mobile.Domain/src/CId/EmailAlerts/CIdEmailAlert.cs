/*
 * Alert setting that records whether to notify by email and by push. Update overwrites the setting
 * from another alert and notifies listeners.
 */
namespace Mobile.Domain.CId.EmailAlerts
{
	using System;
	using Account;
	using CId;

	public class CIdEmailAlert : CIdNotificationBase, ICIdEmailAlert
	{
		public CIdEmailAlert(DateTime utcLastUpdateTime, EmailAlertType notificationType, bool sendEmail, bool sendPush)
			: base(utcLastUpdateTime, notificationType)
		{
			SendEmail = sendEmail;
			SendPush = sendPush;
		}

		public bool SendEmail { get; private set; }

		public bool SendPush { get; private set; }

		/// <summary>
		/// Copies the time and both flags before raising Updated, so listeners see all three new
		/// values; NotificationType is not copied.
		/// </summary>
		public void Update(ICIdEmailAlert newEmailAlert)
		{
			UtcLastUpdateTime = newEmailAlert.UtcLastUpdateTime;
			SendEmail = newEmailAlert.SendEmail;
			SendPush = newEmailAlert.SendPush;
			RaiseUpdated();
		}
	}
}
