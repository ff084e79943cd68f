/*
 * Formats the NEW_INVITED_TRADER push with the invited trader's nickname in the body. It has no
 * buttons, and its default link is the invited traders route.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
	public class NewInvitedTraderPushCreator : PushCreatorBase
	{
		public override string TypeValue => "NEW_INVITED_TRADER";

		public override string GetMessageTitle(IPushParser parser)
		{
			return MobileNotificationStrings.NewInvitedTraderPushTitle;
		}

		public override string GetMessageBody(IPushParser parser)
		{
			// InvitedNickname is null when the field is absent or empty, and string.Format then
			// inserts an empty string.
			return string.Format(MobileNotificationStrings.NewInvitedTraderPushBody, parser.InvitedNickname);
		}

		public override string GetFirstActionTitle()
		{
			return null;
		}

		public override string GetSecondActionTitle()
		{
			return null;
		}

		public override string GetDefaultLink(IPushParser parser)
		{
			return "invite/invited_traders";
		}
	}
}
