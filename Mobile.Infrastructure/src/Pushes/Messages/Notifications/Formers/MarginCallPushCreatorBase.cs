/*
 * Shared formatting for the three margin threshold pushes, which differ only in TypeValue. The
 * title shows account type and login. The body shows the call name, the threshold and the reached
 * time, which the parser converts from UTC with the user time service.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
	public abstract class MarginCallPushCreatorBase : PushCreatorBase
	{
		public override string GetMessageTitle(IPushParser parser)
		{
			return string.Format(
				MobileNotificationStrings.MarginCallCloudNotification_Title,
				parser.AccountType, parser.AccountLogin);
		}

		public override string GetMessageBody(IPushParser parser)
		{
			return string.Format(
				MobileNotificationStrings.MarginCallCloudNotification_Body,
				parser.CallName, parser.MarginLevelThreshold, parser.ReachedTime);
		}

		/// <summary>
		/// Both action links are fixed routes and do not read the parser.
		/// </summary>
		public override string GetFirstActionLink(IPushParser parser)
		{
			return "positions";
		}

		public override string GetFirstActionTitle()
		{
			return MobileNotificationStrings.ManagePositions;
		}

		public override string GetSecondActionLink(IPushParser parser)
		{
			return "deposit";
		}

		public override string GetSecondActionTitle()
		{
			return MobileNotificationStrings.AddFunds;
		}
	}
}
