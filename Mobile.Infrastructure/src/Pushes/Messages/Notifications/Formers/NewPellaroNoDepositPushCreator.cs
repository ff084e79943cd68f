/*
 * Asks the user to fund a live account. The body includes the account login, and the single button
 * links to deposit through GetLinkWithAccount.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
	public class NewPellaroNoDepositPushCreator : PushCreatorBase
	{
		public override string TypeValue => "NEW_PELLARO_NO_DEPOSIT";
		/// <summary>
		/// It is the only creator here that overrides ShowForSelectedAccount; PushTranslator passes
		/// the value into the Push.
		/// </summary>
		public override bool ShowForSelectedAccount => true;

		public override string GetMessageTitle(IPushParser parser)
		{
			return MobileNotificationStrings.AddFunds;
		}

		public override string GetMessageBody(IPushParser parser)
		{
			return string.Format(MobileNotificationStrings.LiveAccountAlmostReadyAddFunds, parser.AccountLogin);
		}

		public override string GetFirstActionLink(IPushParser parser)
		{
			return GetLinkWithAccount("deposit", parser);
		}

		public override string GetFirstActionTitle()
		{
			return MobileNotificationStrings.DepositAsVerb;
		}

		public override string GetSecondActionTitle()
		{
			return null;
		}
	}
}
