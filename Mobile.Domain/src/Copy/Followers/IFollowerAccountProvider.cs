using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Copy.Followers
{
    /// <summary>The trader account a follower copies into.</summary>
    public interface IFollowerAccountProvider : IReadyStatusProvider, IDisposable
    {
        /// <summary>Null while not ready.</summary>
        ICIdTraderAccount Account { get; }

        /// <summary>Waits until ready, then returns Account.</summary>
        Task<ICIdTraderAccount> GetAsync(IPublicCancellationToken cancellationToken);
    }
}
