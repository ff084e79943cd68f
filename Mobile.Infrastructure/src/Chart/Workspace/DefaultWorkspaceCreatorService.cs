/*
 * Creates a default workspace. It uploads the locally held current chart under a new GUID and a
 * localized name, then builds the workspace model from that name. The upload service and the chart
 * repository are both awaited as ready, in that order, before the local chart is read, so the
 * chart is read only once both are ready.
 */
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Guid;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Chart.Workspaces;
using Mobile.Domain.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Chart.Workspace
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(IDefaultWorkspaceCreatorService))]
    public class DefaultWorkspaceCreatorService : IDefaultWorkspaceCreatorService
    {
        private readonly IChartRepository _chartRepository;
        private readonly IChartUploadService _chartUploadService;
        private readonly IGuidService _guidService;
        private readonly IFactory<string, IChartsWorkspaceModel> _workspaceModelFactory;

        public DefaultWorkspaceCreatorService(IGuidService guidService,
            IChartRepository chartRepository,
            IFactory<string, IChartsWorkspaceModel> workspaceModelFactory,
            IChartUploadService chartUploadService)
        {
            _guidService = guidService;
            _chartRepository = chartRepository;
            _workspaceModelFactory = workspaceModelFactory;
            _chartUploadService = chartUploadService;
        }

        public async Task<IChartsWorkspaceModel> CreateDefaultWorkspaceAsync(IPublicCancellationToken publicCancellationToken)
        {
            await _chartUploadService.ReadyAsync(publicCancellationToken);
            await _chartRepository.ReadyAsync(publicCancellationToken);
            ChartJson chartJson = _chartRepository.LocalChartContext.CurrentChart;
            // A null list compares as false, so the chart counts as a mobile workspace only with
            // at least one drawing or indicator. For example, 0 drawings and a null indicator list
            // give the default name, while 2 drawings give the mobile name.
            bool IsMobileWorkspace = chartJson.Drawings?.Count > 0 || chartJson.Indicators?.Count > 0;

            string workspaceName = IsMobileWorkspace
                ? MobileStrings.MobileWorkspace
                : MobileStrings.WorkspaceOneDefault;

            // The upload finishes before the model is created, and the model is looked up by the
            // workspace name, not by the new GUID.
            await _chartUploadService.Upload(chartJson, _guidService.CreateNewGuidString(), workspaceName, publicCancellationToken);
            return _workspaceModelFactory.Create(workspaceName);
        }
    }
}
