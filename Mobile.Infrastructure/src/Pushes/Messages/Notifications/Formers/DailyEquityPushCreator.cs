/*
 * Formats the daily account status push, showing account type, login, currency and equity. It adds
 * free margin and the margin level percent when a margin level percent arrived. Both buttons build
 * their links with GetLinkWithAccount: the first goes to watchlists, the second to alert settings.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
	public class DailyEquityPushCreator : PushCreatorBase
	{
		public override string TypeValue => "DAILY_ACCOUNT_STATUS";

		public override string GetMessageTitle(IPushParser parser)
		{
			return MobileNotificationStrings.AccountStatusTitle;
		}

		public override string GetMessageBody(IPushParser parser)
		{
			// An absent or empty marginLevelPercent selects the shorter template, which takes four
			// arguments instead of six.
			if (!parser.IsMarginLevelPercentReceived)
			{
				return string.Format(
					MobileNotificationStrings.AccountStatusTextMarginLevelPercentNull,
					parser.AccountType,
					parser.AccountLogin,
					parser.Currency,
					parser.Equity);
			}

			return string.Format(
				MobileNotificationStrings.MarginLevelPercentNotNull,
				parser.AccountType,
				parser.AccountLogin,
				parser.Currency,
				parser.Equity,
				parser.FreeMargin,
				parser.MarginLevelPercent);
		}

		public override string GetFirstActionTitle()
		{
			return MobileNotificationStrings.LaunchApplication;
		}

		public override string GetFirstActionLink(IPushParser parser)
		{
			return GetLinkWithAccount("watchlists", parser);
		}

		public override string GetSecondActionTitle()
		{
			return MobileNotificationStrings.SetAlertsButton;
		}

		public override string GetSecondActionLink(IPushParser parser)
		{
			return GetLinkWithAccount("settings/alerts", parser);
		}
	}
}
