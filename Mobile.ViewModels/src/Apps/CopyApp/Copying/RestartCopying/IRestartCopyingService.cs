/*
 * Adds funds to a follower and restarts its copying in one asynchronous call that returns a bool.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying
{
    public interface IRestartCopyingService
    {
        /// <summary>
        /// Besides the follower and amount it takes the deposit currency, a nullable equity before
        /// the change, an analytics method string, the trader account, a non-nullable equity stop
        /// loss and a cancellation token.
        /// </summary>
        Task<bool> AddFundsAndRestartCopyingAsync(IFollower follower, 
                                                  decimal amountToAdd,
                                                  string depositCurrency,
                                                  decimal? equityBefore,
                                                  string addFundsAnalyticMethod,
                                                  ICIdTraderAccount cIdTraderAccount,
                                                  decimal equityStopLoss,
                                                  IPublicCancellationToken cancellationToken);
    }
}
