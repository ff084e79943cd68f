/*
 * Relays a CUSTOM_BROKER_PUSH as received: the title and body come from the messageTitle and
 * messageBody fields, with no buttons.
 */
namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
	public class CustomBrokerPushCreator : PushCreatorBase
	{
		public override string TypeValue => "CUSTOM_BROKER_PUSH";

		public override string GetMessageTitle(IPushParser parser)
		{
			return parser.MessageTitle;
		}

		public override string GetMessageBody(IPushParser parser)
		{
			return parser.MessageBody;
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
			// DeepLinkAction is null when deepLinkAction is absent or empty, so those pushes open
			// "watchlists".
			return parser.DeepLinkAction ?? "watchlists";
		}
	}
}
