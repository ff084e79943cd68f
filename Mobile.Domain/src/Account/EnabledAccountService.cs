/*
 * Decides whether a trader account is usable. It must allow login, be Active and belong to an
 * enabled group; failing any one of these disables it.
 */
using Core.Container.Attributes;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Account
{
    [Export(typeof(IEnabledAccountService), InstanceKind.SingleForAll)]
    public class EnabledAccountService : IEnabledAccountService
    {
        public bool IsEnabled(ICIdTraderAccount account)
        {
            return account.AccountAccessRights != AccountAccessRights.NoLogin && 
                   account.AccountStatus == AccountStatus.Active &&
                   account.IsGroupEnabled;
        }
    }
}
