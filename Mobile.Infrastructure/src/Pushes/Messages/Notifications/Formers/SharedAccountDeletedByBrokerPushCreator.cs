/*
 * For push type ACCOUNT_SHARED_ACCOUNT_DELETED_TO_MANAGER, reuses the access-revoked title of the
 * owner-revoked push. The body is formatted with the account login only and no owner nickname, and
 * both action titles are null.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    public class SharedAccountDeletedByBrokerPushCreator : PushCreatorBase
    {
        public override string TypeValue => "ACCOUNT_SHARED_ACCOUNT_DELETED_TO_MANAGER";

        public override string GetMessageTitle(IPushParser parser)
        {
            return MobileNotificationStrings.AccessRevoked;
        }

        public override string GetMessageBody(IPushParser parser)
        {
            return
                string.Format(
                    MobileNotificationStrings.SharedAccess_Broker_RevokedYourAccessToAccount_0,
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
