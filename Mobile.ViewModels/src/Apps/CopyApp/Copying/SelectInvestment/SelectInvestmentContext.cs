/*
 * Holds the shared state of one investment selection: the strategy id the selection is for, and a
 * TaskCompletionSource. Account rows complete it with the chosen follower and the dialog cancels
 * it, so whoever awaits its Task receives the outcome.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    [Export(InstanceKind.Request, typeof(ISelectInvestmentContext))]
    public class SelectInvestmentContext : ISelectInvestmentContext
    {
        public SelectInvestmentContext(long selectedStrategyId)
        {
            SelectedStrategyId = selectedStrategyId;
            TaskCompletionSource = new TaskCompletionSource<IFollower>();
        }

        public long SelectedStrategyId { get; }
        public TaskCompletionSource<IFollower> TaskCompletionSource { get; }
    }
}
