/*
 * Reports a broker credit change for the NONWITHDRAWABLE_BONUS_DEPOSIT_WITHDRAW push. The title
 * and the body both switch on IsDepositType between extended and reduced wording. The body carries
 * the short broker title, the bonus amount and the asset name. The buttons follow the deposit
 * push: transactions, then a launch-application button.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
	public class NonwithdrawableBonusDepositWithdrawPushCreator : PushCreatorBase
	{
		public override string TypeValue => "NONWITHDRAWABLE_BONUS_DEPOSIT_WITHDRAW";

		public override string GetMessageTitle(IPushParser parser)
		{
			// Any type value other than DEPOSIT or BALANCE_DEPOSIT_NONWITHDRAWABLE_BONUS is
			// treated as a credit reduction.
			if (!parser.IsDepositType)
			{
				return MobileNotificationStrings.CreditReducedNotificationTitle;
			}

			return MobileNotificationStrings.CreditExtendedNotificationTitle;
		}

		public override string GetMessageBody(IPushParser parser)
		{
			if (!parser.IsDepositType)
			{
				// ShortBrokerTitle is null when the field is absent or empty, which string.Format
				// prints as an empty string.
				return string.Format(
					MobileNotificationStrings.BrokerReducedYourCreditNotificationBody,
					parser.ShortBrokerTitle, parser.NonWithdrawableBonusAmount, parser.DepositAssetName);
			}

			return string.Format(
				MobileNotificationStrings.BrokerExtendedYouACreditNotificationBody,
				parser.ShortBrokerTitle, parser.NonWithdrawableBonusAmount, parser.DepositAssetName);
		}

		public override string GetFirstActionTitle()
		{
			return MobileNotificationStrings.SeeTransactions;
		}

		public override string GetFirstActionLink(IPushParser parser)
		{
			return GetLinkWithAccount("transactions", parser);
		}

		public override string GetSecondActionTitle()
		{
			return MobileNotificationStrings.LaunchApplication;
		}

		public override string GetSecondActionLink(IPushParser parser)
		{
			// The second button gets a title but an empty link string.
			return string.Empty;
		}
	}
}
