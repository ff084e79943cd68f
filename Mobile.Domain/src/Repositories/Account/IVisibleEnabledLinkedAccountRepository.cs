using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Repositories.Account
{
    /// <summary>The linked trading accounts that are shown and enabled.</summary>
    public interface IVisibleEnabledLinkedAccountRepository : IReadyStatusProvider
    {
        IRepositoryItems<ICIdTraderAccount> Accounts { get; }
    }
}
