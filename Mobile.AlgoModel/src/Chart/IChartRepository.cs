/*
 * Exposes a collection of chart contexts plus a separate local chart context, loads one
 * workspace's charts asynchronously with a cancellation token, and reports readiness through its
 * base interface.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Repositories.Collections;
using System.Threading.Tasks;

namespace Mobile.AlgoModel.Chart
{
    public interface IChartRepository: IReadyStatusProviderExtended
    {
        IRepositoryItemsCollection<IChartJsonContext> Charts { get; }

        IChartJsonContext LocalChartContext { get; }

        Task LoadWorkspaceCharts(string workspaceId, IPublicCancellationToken publicCancellationToken);
    }
}
