/*
 * Turns a MIXPANEL push into a notification. Its body, title and first-button link come from the
 * mp_message, title and deeplink fields.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
	public sealed class MixpanelPushCreator : PushCreatorBase
	{
		public const string NotificationType = "MIXPANEL";

		public override string TypeValue => NotificationType;

		public override string GetMessageTitle(IPushParser parser)
		{
			// An absent or empty title field gives an empty title rather than null.
			if (!parser.IsMixpanelTitleReceived)
			{
				return string.Empty;
			}

			return parser.MixpanelTitle;
		}

		public override string GetMessageBody(IPushParser parser)
		{
			return parser.MixpanelMessage;
		}

		public override string GetFirstActionLink(IPushParser parser)
		{
			// Without a deeplink, the first button keeps its OpenUrl title but gets an empty link.
			if (!parser.IsMixpanelRelativeLinkReceived)
			{
				return string.Empty;
			}

			return parser.MixpanelRelativeLink;
		}

		public override string GetFirstActionTitle()
		{
			return MobileNotificationStrings.OpenUrl;
		}

		public override string GetSecondActionTitle()
		{
			// The second button is reported as absent, with a null title and a null link.
			return null;
		}

		public override string GetSecondActionLink(IPushParser parser)
		{
			return null;
		}
	}
}
