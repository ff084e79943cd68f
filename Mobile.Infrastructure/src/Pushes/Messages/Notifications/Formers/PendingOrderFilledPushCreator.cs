/*
 * Formats the PENDING_ORDER_FILLED push. The title has account type and login, and the body has
 * side, symbol, volume with units and a price chosen by order type. The buttons modify the
 * resulting position or open a market order on the same symbol.
 */
using Mobile.Domain.Trade;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
	public sealed class PendingOrderFilledPushCreator : PushCreatorBase
	{
		public override string TypeValue => "PENDING_ORDER_FILLED";

		public override string GetMessageTitle(IPushParser parser)
		{
			return string.Format(
				MobileNotificationStrings.PendingOrderFilledCloudNotification_Title,
				parser.AccountType, parser.AccountLogin);
		}

		public override string GetMessageBody(IPushParser parser)
		{
			// Volume and units are joined with one space, so "10" and "Lots" become "10 Lots".
			return string.Format(
				MobileNotificationStrings.PendingOrderFilledCloudNotification_Body,
				parser.TradeSide, parser.SymbolName, parser.ExecutedVolume + " " + parser.SymbolMeasurementUnits, GetPrice(parser));
		}

		public override string GetSecondActionLink(IPushParser parser)
		{
			return "orders/create-market-order/" + parser.SymbolName;
		}

		public override string GetFirstActionTitle()
		{
			return MobileNotificationStrings.ModifyPosition;
		}

		public override string GetSecondActionTitle()
		{
			return MobileNotificationStrings.PlaceNewOrder;
		}

		public override string GetFirstActionLink(IPushParser parser)
		{
			// PositionId goes through long.Parse, so a missing or non-numeric positionId throws
			// and PushTranslator drops the push.
			return $"positions/{parser.PositionId}/modify";
		}

		private static string GetPrice(IPushParser parser)
		{
			// With no parsable orderType the entry price is used, and the OrderType getter, which
			// would throw, is never reached.
			if (!parser.IsOrderTypeReceived)
			{
				return parser.EntryPrice;
			}

			switch (parser.OrderType)
			{
				case OrderType.Limit:
					return parser.LimitPrice;
				case OrderType.Stop:
				case OrderType.StopLimit:
					return parser.StopPrice;
				// Any other parsed order type also shows the entry price.
				default:
					return parser.EntryPrice;
			}
		}
	}
}
