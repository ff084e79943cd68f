/*
 * Builds the notification for the PELLARO_ACCOUNT_LINKED_BY_BROKER push. It uses a fixed
 * account-opened title and a body from a live or a demo template, and it has no buttons.
 */
namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
	public class AccountLinkedByBrokerPushCreator : PushCreatorBase
	{
		public override string TypeValue => "PELLARO_ACCOUNT_LINKED_BY_BROKER";

		public override string GetMessageTitle(IPushParser parser)
		{
			return LocalizedStrings.MobileNotificationStrings.AccountOpenedTitle;
		}

		public override string GetMessageBody(IPushParser parser)
		{
			// The demo template is used whenever IsLive is false. Both templates take the account
			// currency as {0} and the login as {1}.
			if (!parser.IsLive)
			{
				return string.Format(
					LocalizedStrings.MobileNotificationStrings.AccountOpenedTextDemoCurrencyNumber,
					parser.AccountCurrency,
					parser.AccountLogin);
			}

			return string.Format(
				LocalizedStrings.MobileNotificationStrings.AccountOpenedTextLiveCurrencyNumber,
				parser.AccountCurrency,
				parser.AccountLogin);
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
