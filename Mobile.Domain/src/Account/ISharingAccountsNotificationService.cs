/*
 * Shows sharing notifications for an account when needed; the declining case compares an old and
 * an updated snapshot, and the service is disposable.
 */
using Mobile.Domain.CId.Account;
using System;

namespace Mobile.Domain.Account
{
    public interface ISharingAccountsNotificationService : IDisposable
    {
        void ShowNotificationAboutGrantedAccessIfNeeded(ICIdTraderAccount account);
        void ShowNotificationAboutWithdrawnAccessIfNeeded(ICIdTraderAccount account);
        void ShowNotificationAboutDecliningAccessIfNeeded(ICIdTraderAccount oldAccount, ICIdTraderAccount updatedAccount);
    }
}
