/*
 * Uploads chart JSON under a chart id and a workspace id as a cancellable task, and reports
 * readiness through the ready-status contract.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Chart.JsonObjects;
using System.Threading.Tasks;

namespace Mobile.Domain.Chart
{
    public interface IChartUploadService : IReadyStatusProvider
    {
        Task<ChartUploadResult> Upload( ChartJson chartJson, string chartId, string workspaceId  ,IPublicCancellationToken publicCancellationToken );
    }
}
