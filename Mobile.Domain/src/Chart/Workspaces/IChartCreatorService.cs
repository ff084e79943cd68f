/*
 * Creates a chart for a symbol in a named workspace as a cancellable task that yields the chart
 * model.
 */
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.Domain.Chart.Workspaces
{
    public interface IChartCreatorService
    {
        Task<IChartModel> CreateChartAsync( string workspaceName, string symbolName, IPublicCancellationToken publicCancellationToken );
    }
}
