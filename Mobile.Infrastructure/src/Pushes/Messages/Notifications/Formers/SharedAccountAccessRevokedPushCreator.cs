/*
 * Builds the notification for push type ACCOUNT_SHARED_REVOKED_BY_OWNER_TO_MANAGER. The title is a
 * fixed access-revoked string, and the body is formatted with the owner's nickname as the first
 * argument and the account login as the second. Both action titles are null.
 */
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Pushes.Messages.Notifications.Formers
{
    public class SharedAccountAccessRevokedPushCreator : PushCreatorBase
    {
        public override string TypeValue => "ACCOUNT_SHARED_REVOKED_BY_OWNER_TO_MANAGER";

        public override string GetMessageTitle(IPushParser parser)
        {
            return MobileNotificationStrings.AccessRevoked;
        }

        public override string GetMessageBody(IPushParser parser)
        {
            return string.Format(MobileNotificationStrings.SharedAccess_Owner_0_RevokedYourAccessToAccount_1, parser.AccountOwnerNickname, parser.AccountLogin);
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
