/*
 * Creates a chart for a symbol in a named workspace through the chart creator service, then
 * announces the new chart through ChartCreated before returning it.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Chart.Workspaces;

namespace Mobile.Infrastructure.Chart.Workspace
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(IWorkspaceChartService))]
    public class WorkspaceChartService : IWorkspaceChartService
    {
        private readonly IChartCreatorService _chartCreatorService;

        public WorkspaceChartService(IChartCreatorService chartCreatorService)
        {
            _chartCreatorService = chartCreatorService;
        }

        public async Task<IChartModel> CreateChartAsync(string workspaceName, string symbolName,
            IPublicCancellationToken publicCancellationToken)
        {
            IChartModel chartModel = await _chartCreatorService.CreateChartAsync(workspaceName, symbolName, publicCancellationToken);
            // The event is raised only after creation completes; if creation throws, the exception
            // skips this line and nothing is raised.
            ChartCreated?.Raise(chartModel);
            return chartModel;
        }
        
        public event Action<IChartModel> ChartCreated;
    }
}
