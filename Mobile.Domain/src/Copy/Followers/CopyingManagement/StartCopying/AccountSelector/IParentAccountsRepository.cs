using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    public interface IParentAccountsRepository : IReadyStatusProvider
    {
        /// <summary>Returns null when the follower's parent account is not known.</summary>
        ICIdTraderAccount FindParentAccount(IFollower follower);
    }
}
