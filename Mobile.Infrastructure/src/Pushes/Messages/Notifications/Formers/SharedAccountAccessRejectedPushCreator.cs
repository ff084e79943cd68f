/*
 * Formats the ACCOUNT_SHARED_REVOKED_BY_MANAGER_TO_OWNER push, naming the manager who rejected
 * access and the account login. It has no buttons.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
	public class SharedAccountAccessRejectedPushCreator : PushCreatorBase
	{
		public override string TypeValue => "ACCOUNT_SHARED_REVOKED_BY_MANAGER_TO_OWNER";

		public override string GetMessageTitle(IPushParser parser)
		{
			return MobileNotificationStrings.AccessRejected;
		}

		public override string GetMessageBody(IPushParser parser)
		{
			// AccountManagerNickname reads the field directly, with no empty check, so an empty
			// field shows as an empty string.
			return string.Format(
				MobileNotificationStrings.SharedAccess_User_0_RejectedAccessToYourAccount_1,
				parser.AccountManagerNickname, parser.AccountLogin);
		}

		public override string GetFirstActionTitle()
		{
			return null;
		}

		public override string GetSecondActionTitle()
		{
			return null;
		}
	}
}
