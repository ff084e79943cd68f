/*
 * Converts protocol trader account status and access rights into domain values. The two treat
 * unknown input differently: an unlisted status throws, while unlisted access rights become None.
 */
using System;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Account;

namespace Mobile.Infrastructure.Server.Extensions
{
    public static class TraderAccountStatusExtensions
    {
        public static AccountStatus ToAccountStatus(this ProtoCHTraderAccountStatus status)
        {
            switch (status)
            {
                case ProtoCHTraderAccountStatus.Active:
                    return AccountStatus.Active;
                case ProtoCHTraderAccountStatus.Inactive:
                    return AccountStatus.Inactive;
                case ProtoCHTraderAccountStatus.Blocked:
                    return AccountStatus.Blocked;
                case ProtoCHTraderAccountStatus.Deleted:
                    return AccountStatus.Deleted;
                default:
                    // Any status besides the four listed throws, with the value in the message.
                    throw new ArgumentOutOfRangeException(nameof(status), status + " not supported");
            }
        }

        /// <summary>An unset value (0) means no access rights.</summary>
        public static AccountAccessRights ToAccountAccessRights(this ProtoCHAccessRights accessRights)
        {
            switch (accessRights)
            {
                case ProtoCHAccessRights.FullAccess:
                    return AccountAccessRights.FullAccess;
                case ProtoCHAccessRights.CloseOnly:
                    return AccountAccessRights.CloseOnly;
                case ProtoCHAccessRights.NoTrading:
                    return AccountAccessRights.NoTrading;
                case ProtoCHAccessRights.NoLogin:
                    return AccountAccessRights.NoLogin;
                default:
                    // Every unlisted value, not only unset, becomes None rather than throwing.
                    return AccountAccessRights.None;
            }
        }
    }
}
