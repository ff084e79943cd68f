/*
 * Carries the selected strategy id and a TaskCompletionSource whose task completes when a follower
 * result is set on it.
 */
using Mobile.Domain.Copy.Followers;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    public interface ISelectInvestmentContext
    {
        long SelectedStrategyId { get; }
        public TaskCompletionSource<IFollower> TaskCompletionSource { get; }
    }
}
