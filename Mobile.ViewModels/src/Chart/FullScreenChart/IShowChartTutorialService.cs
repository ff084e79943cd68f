/*
 * Shows the chart tutorial either on demand or conditionally; the conditional call returns a bool.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IShowChartTutorialService
    {
        Task ShowTutorial(IPublicCancellationToken publicCancellationToken);
        Task<bool> ShowTutorialIfNeeded(IPublicCancellationToken publicCancellationToken);
    }
}
