/*
 * Formats the PRICE_ALERT push. The title has account type and login. The body has symbol, ask or
 * bid side, price and the alert time converted to local time, led by the user's alert text when
 * present. The buttons create a new alert or a market order for the same symbol.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
	public class PriceAlertPushCreator : PushCreatorBase
	{
		public override string TypeValue => "PRICE_ALERT";

		public override string GetMessageTitle(IPushParser parser)
		{
			return string.Format(
				MobileNotificationStrings.PriceAlertCloudNotification_Title,
				parser.AccountType, parser.AccountLogin);
		}

		public override string GetMessageBody(IPushParser parser)
		{
			// An absent or empty alertMessage selects the template without the alert text, which
			// takes four arguments instead of five.
			if (!parser.IsAlertMessageReceived)
			{
				return string.Format(
					MobileNotificationStrings.PriceAlertCloudNotification_NoAlertMessageBody,
					parser.SymbolName, parser.QuoteType, parser.Price, parser.AlertTime);
			}

			return string.Format(
				MobileNotificationStrings.PriceAlertCloudNotification_Body,
				parser.AlertMessage, parser.SymbolName, parser.QuoteType, parser.Price, parser.AlertTime);
		}

		public override string GetFirstActionLink(IPushParser parser)
		{
			// Both links end with the raw symbol name appended to a fixed route.
			return "price-alerts/create/" + parser.SymbolName;
		}

		public override string GetFirstActionTitle()
		{
			return MobileNotificationStrings.SetNewPriceAlert;
		}

		public override string GetSecondActionLink(IPushParser parser)
		{
			return "orders/create-market-order/" + parser.SymbolName;
		}

		public override string GetSecondActionTitle()
		{
			return MobileNotificationStrings.PlaceNewOrder;
		}
	}
}
