/*
 * Shared formatting for protection pushes. Subclasses supply ProtectionTypeName, which comes
 * before account type and login in the title. The body reports side, symbol, volume with units and
 * close price. The buttons open the deal by id or a market order on the symbol.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
	public abstract class ProtectionPushCreatorBase : PushCreatorBase
	{
		/// <summary>
		/// Fills placeholder {0} of the title template.
		/// </summary>
		protected abstract string ProtectionTypeName { get; }

		public override string GetMessageTitle(IPushParser parser)
		{
			return string.Format(
				MobileNotificationStrings.ProtectionCloudNotification_Title,
				ProtectionTypeName, parser.AccountType, parser.AccountLogin);
		}

		public override string GetMessageBody(IPushParser parser)
		{
			return string.Format(
				MobileNotificationStrings.ProtectionCloudNotification_Body,
				parser.TradeSide, parser.SymbolName, parser.ExecutedVolume + " " + parser.SymbolMeasurementUnits, parser.ClosePrice);
		}

		public override string GetFirstActionLink(IPushParser parser)
		{
			// DealId goes through long.Parse, so a missing or non-numeric dealId throws during
			// translation.
			return $"deal/{parser.DealId}";
		}

		public override string GetFirstActionTitle()
		{
			return MobileNotificationStrings.OpenDealInfo;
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
