/*
 * Keeps track of the selected charts workspace, loads its charts through the chart repository
 * before publishing a selection, and raises SelectedWorkspaceUpdated on each change. Selections
 * made through SelectWorkspace, at construction and when readiness returns go through a singular
 * async operation that runs the object-typed SelectWorkspaceAsync. The public typed overload
 * cancels that operation and does the load itself. Readiness is wrapped from the workspace
 * repository, and the workspace list is watched so that a removed selection falls back to the
 * first workspace.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.Chart.Workspaces;

namespace Mobile.Infrastructure.Chart.Workspace
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(IWorkspaceSelectorService))]
    public class WorkspaceSelectorService : ReadyStatusWrapper, IWorkspaceSelectorService
    {
        private readonly IChartRepository _chartRepository;
        private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;
        private readonly IChartsWorkspaceRepository _chartsWorkspaceRepository;
        /// <summary>
        /// Created in the constructor around the object-typed SelectWorkspaceAsync; every internal
        /// selection is started through it.
        /// </summary>
        private readonly ISingularAsyncOperation _selectOperation;

        public WorkspaceSelectorService(IChartSettingsPersistenceService chartSettingsPersistenceService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IChartsWorkspaceRepository chartsWorkspaceRepository,
            IChartRepository chartRepository)
            : base(chartsWorkspaceRepository)
        {
            _chartSettingsPersistenceService = chartSettingsPersistenceService;
            _chartsWorkspaceRepository = chartsWorkspaceRepository;
            _chartRepository = chartRepository;
            // Subscribed here and removed in Dispose.
            _chartsWorkspaceRepository.Workspaces.Changed += OnWorkspacesChanged;
            _selectOperation = singularAsyncOperationFactory.Create("WorkspaceSelectorService", SelectWorkspaceAsync);

            // Runs last because it starts the operation, which must already exist.
            Initialize();
        }

        public IChartsWorkspaceModel SelectedWorkspace { get; private set; }

        public void SelectWorkspace(IChartsWorkspaceModel workspace)
        {
            _selectOperation.Start(workspace);
        }

        public event Action SelectedWorkspaceUpdated;

        private void Initialize()
        {
            string lastUsedWorkspace = _chartSettingsPersistenceService.LastUsedWorkspace;
            // A stored id picks the matching workspace. For example, a stored "B" with workspaces
            // A and B selects B, while an id that is not found gives null and falls through to the
            // check below.
            IChartsWorkspaceModel chartsWorkspaceModel = string.IsNullOrEmpty(lastUsedWorkspace)
                ? _chartsWorkspaceRepository.Workspaces.FirstOrDefault()
                : _chartsWorkspaceRepository.Workspaces.FirstOrDefault(x => x.WorkspaceId == lastUsedWorkspace);

            // Falls back to the first workspace; if the list is empty this is still null, and the
            // operation then does nothing.
            if (chartsWorkspaceModel == null)
                chartsWorkspaceModel = _chartsWorkspaceRepository.Workspaces.FirstOrDefault();

            _selectOperation.Start(chartsWorkspaceModel);
        }

        private void OnWorkspacesChanged()
        {
            // Acts only when the current selection has left the list. The replacement is set
            // directly without loading its charts, and it is null if the list is now empty.
            if (SelectedWorkspace != null && !_chartsWorkspaceRepository.Workspaces.Contains(SelectedWorkspace))
            {
                SelectedWorkspace = _chartsWorkspaceRepository.Workspaces.FirstOrDefault();
                SelectedWorkspaceUpdated.Raise();
            }
        }

        private async Task SelectWorkspaceAsync(object value, IPublicCancellationToken cancellationToken)
        {
            // A null workspace, for example from an empty repository, leaves the selection
            // unchanged and raises nothing.
            if (value == null)
                return;

            var selectedWorkspace = (IChartsWorkspaceModel)value;

            // Charts are loaded before SelectedWorkspace changes, so listeners of the update event
            // see a workspace whose charts are already loaded.
            await _chartRepository.LoadWorkspaceCharts(selectedWorkspace.WorkspaceId, cancellationToken);
            
            SelectedWorkspace = selectedWorkspace;
            SelectedWorkspaceUpdated.Raise();
        }

        protected override void OnIsReadyStatusChanged()
        {
            base.OnIsReadyStatusChanged();

            // Runs each time the wrapper becomes ready. Unlike Initialize, there is no fallback to
            // the first workspace here, so a stored id that is not found starts the operation with
            // null and selects nothing.
            if (!IsReady)
                return;

            string lastUsedWorkspace = _chartSettingsPersistenceService.LastUsedWorkspace;
            IChartsWorkspaceModel chartsWorkspaceModel = string.IsNullOrEmpty(lastUsedWorkspace)
                ? _chartsWorkspaceRepository.Workspaces.FirstOrDefault()
                : _chartsWorkspaceRepository.Workspaces.FirstOrDefault(x => x.WorkspaceId == lastUsedWorkspace);

            _selectOperation.Start(chartsWorkspaceModel);
        }

        public async Task SelectWorkspaceAsync(IChartsWorkspaceModel selectedWorkspace, IPublicCancellationToken cancellationToken)
        {
            // The shared operation is cancelled first; this overload then loads and sets the
            // selection itself instead of using Start.
            _selectOperation.Cancel();
            
            if (selectedWorkspace == null)
                return;

            await _chartRepository.LoadWorkspaceCharts(selectedWorkspace.WorkspaceId, cancellationToken);
            SelectedWorkspace = selectedWorkspace;
            SelectedWorkspaceUpdated.Raise();
        }

        /// <summary>
        /// Disposes the base wrapper and the operation, then detaches from the workspace list so
        /// its changes no longer call into this instance.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _selectOperation.Dispose();
            _chartsWorkspaceRepository.Workspaces.Changed -= OnWorkspacesChanged;
        }
    }
}
