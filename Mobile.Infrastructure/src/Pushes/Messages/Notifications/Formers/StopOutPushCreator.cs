/*
 * Builds the stop-out notification: the title is formatted from the account type and login, and
 * the body from the trade side and symbol name. It offers two actions, a top-up action linked to
 * the "deposit" target and a manage-positions action linked to "positions". Both links are built
 * by GetLinkWithAccount from the same parser.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    public class StopOutPushCreator : PushCreatorBase
    {
        public override string TypeValue => "STOP_OUT_LEVEL";

        public override string GetMessageTitle(IPushParser parser)
        {
            return string.Format(MobileNotificationStrings.StopOutCloudNotification_Title, parser.AccountType, parser.AccountLogin);
        }

        public override string GetMessageBody(IPushParser parser)
        {
            return string.Format(MobileNotificationStrings.StopOutCloudNotification_Body, parser.TradeSide, parser.SymbolName);
        }

        public override string GetFirstActionLink(IPushParser parser)
        {
            return GetLinkWithAccount("deposit", parser);
        }

        public override string GetFirstActionTitle()
        {
            return MobileNotificationStrings.TopUpYourAccount;
        }

        public override string GetSecondActionLink(IPushParser parser)
        {
            return GetLinkWithAccount("positions", parser);
        }

        public override string GetSecondActionTitle()
        {
            return MobileNotificationStrings.ManagePositions;
        }
    }
}
