/*
 * Creates a workspace by first creating its initial chart for the given symbol under the workspace
 * name. It then builds the workspace model from that name and raises WorkspaceCreated. The chart
 * it creates is not kept; only the shared name ties the model to it.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Chart.Workspaces;

namespace Mobile.Infrastructure.Chart.Workspace
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(IWorkspaceCreatorService))]
    public class WorkspaceCreatorService : IWorkspaceCreatorService
    {
        private readonly IChartCreatorService _chartCreatorService;
        private readonly IFactory<string, IChartsWorkspaceModel> _workspaceModelFactory;

        public WorkspaceCreatorService(IFactory<string, IChartsWorkspaceModel> workspaceModelFactory,
            IChartCreatorService chartCreatorService)
        {
            _workspaceModelFactory = workspaceModelFactory;
            _chartCreatorService = chartCreatorService;
        }
        
        public async Task<IChartsWorkspaceModel> CreateWorkspaceAsync(string workspaceName, string symbolName,
                IPublicCancellationToken publicCancellationToken)
        {
            await _chartCreatorService.CreateChartAsync(workspaceName, symbolName, publicCancellationToken);
            
            // The factory gets only the name, so it must be the same name that was used for the
            // chart above.
            IChartsWorkspaceModel workspaceModel = _workspaceModelFactory.Create(workspaceName);
            // Subscribers are told only after the chart exists and the model is built; if chart
            // creation throws, nothing is raised.
            WorkspaceCreated.Raise(workspaceModel);
            return workspaceModel;
        }

        public event Action<IChartsWorkspaceModel> WorkspaceCreated;
    }
}
