/*
 * Formats the DEPOSIT_WITHDRAW push. The title names the operation, account type and login, and
 * the body gives asset and amount from a deposit or a withdrawal template. The first button links
 * to transactions, and the second is a launch-application button.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
	public class DepositWithdrawalPushCreator : PushCreatorBase
	{
		public override string TypeValue => "DEPOSIT_WITHDRAW";

		public override string GetMessageTitle(IPushParser parser)
		{
			return string.Format(
				MobileNotificationStrings.DepositWithdrawalCloudNotification_Title,
				parser.DepositWithdrawalType, parser.AccountType, parser.AccountLogin);
		}

		public override string GetMessageBody(IPushParser parser)
		{
			// IsDepositType is true only for DEPOSIT and BALANCE_DEPOSIT_NONWITHDRAWABLE_BONUS;
			// any other value gets the withdrawal body.
			if (!parser.IsDepositType)
			{
				return string.Format(
					MobileNotificationStrings.DepositWithdrawalCloudNotification_WithdrawalBody,
					parser.DepositAssetName, parser.Amount);
			}

			return string.Format(
				MobileNotificationStrings.DepositWithdrawalCloudNotification_DepositBody,
				parser.DepositAssetName, parser.Amount);
		}

		public override string GetFirstActionLink(IPushParser parser)
		{
			return GetLinkWithAccount("transactions", parser);
		}

		public override string GetFirstActionTitle()
		{
			return MobileNotificationStrings.SeeTransactions;
		}

		public override string GetSecondActionTitle()
		{
			return MobileNotificationStrings.LaunchApplication;
		}

		public override string GetSecondActionLink(IPushParser parser)
		{
			// The second button gets a title but an empty link string rather than null.
			return string.Empty;
		}
	}
}
