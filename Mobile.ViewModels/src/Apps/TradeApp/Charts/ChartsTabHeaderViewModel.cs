/*
 * Keeps the charts tab's workspace list and selection in step with the workspace repository and
 * the selector service, and creates new workspaces. A view model collection mirrors the
 * repository's workspaces. SelectedWorkspace is not stored here: it is looked up on each read from
 * the selector's current model, so its change notifications come from the selector and from list
 * changes. The create command is enabled only while workspaces are ready and the repository is
 * online. Dispose unhooks all four handlers before disposing the command and the collection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart.Workspaces;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Charts
{
    /// <summary>
    /// Workspace selector above the chart cards. The selection is held by the workspace selector
    /// service; setting SelectedWorkspace asks the service to load that workspace.
    /// </summary>
    public class ChartsTabHeaderViewModel : ViewModel, IChartsTabHeaderViewModel
    {
        private readonly IChartRepository _chartRepository;
        private readonly IChartsWorkspaceRepository _chartsWorkspaceRepository;
        private readonly AsyncMobileRelayCommand _createWorkspaceCommand;
        private readonly IViewModelCollection<IChartsWorkspaceViewModel> _workspaces;
        private readonly IWorkspaceCreatorService _workspaceCreatorService;
        private readonly IWorkspaceSelectorService _workspaceSelectorService;

        public ChartsTabHeaderViewModel(IChartsWorkspaceRepository chartsWorkspaceRepository,
            IWorkspaceSelectorService workspaceSelectorService,
            IWorkspaceCreatorService workspaceCreatorService,
            IChartRepository chartRepository,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<IChartsWorkspaceModel, IChartsWorkspaceViewModel> workspaceViewModelFactory)
        {
            _chartsWorkspaceRepository = chartsWorkspaceRepository;
            _workspaceSelectorService = workspaceSelectorService;
            _workspaceCreatorService = workspaceCreatorService;
            _chartRepository = chartRepository;
            // Each repository workspace model is wrapped by a view model from the factory. This
            // collection is disposed in Dispose.
            _workspaces = viewModelCollectionFactory.Create(chartsWorkspaceRepository.Workspaces, workspaceViewModelFactory.Create);
            // The enabled check runs again only after RaiseCanExecuteChanged, which OnStateChanged
            // calls for both the readiness and the offline events.
            _createWorkspaceCommand = new AsyncMobileRelayCommand(CreateWorkspace, () => WorkspacesAreReady && !_chartsWorkspaceRepository.IsOffline);

            _chartsWorkspaceRepository.IsReadyChanged += OnStateChanged;
            _chartsWorkspaceRepository.OfflineStatusUpdated += OnStateChanged;
            _workspaces.Changed += OnWorkspacesChanged;
            _workspaceSelectorService.SelectedWorkspaceUpdated += OnSelectedWorkspaceUpdated;
        }

        public bool WorkspacesAreReady => _chartsWorkspaceRepository.IsReady;

        public IEnumerable<IChartsWorkspaceViewModel> Workspaces => _workspaces;

        public IChartsWorkspaceViewModel SelectedWorkspace
        {
            get
            {
                IChartsWorkspaceModel selected = _workspaceSelectorService.SelectedWorkspace;
                // The interface operands make this a reference comparison of models. The result is
                // null when the selected model has no view model in the collection yet, which is
                // why list changes raise SelectedWorkspace again.
                return selected == null ? null : _workspaces.FirstOrDefault(x => x.Model == selected);
            }
            set
            {
                // A null value, or the model that is already selected, is ignored, so a binding
                // that writes back the current value does not call SelectWorkspace again.
                if (value == null || value.Model == _workspaceSelectorService.SelectedWorkspace)
                    return;

                // No property change is raised here. The view sees the new selection when the
                // selector raises SelectedWorkspaceUpdated.
                _workspaceSelectorService.SelectWorkspace(value.Model);
            }
        }

        public IMobileCommand CreateWorkspaceCommand => _createWorkspaceCommand;

        /// <summary>
        /// The new workspace starts with one chart of the symbol shown on the local chart and takes
        /// the first free mobile workspace name.
        /// </summary>
        private async Task CreateWorkspace()
        {
            string baseName = MobileStrings.MobileWorkspace;
            string name = baseName;
            // Tries names against workspace ids with case-sensitive equality until one is free.
            // For example, with ids X and X 2 already taken, it tries X, then X 2, and settles on
            // X 3, where X is the localized base name.
            for (int i = 2; _chartsWorkspaceRepository.Workspaces.Any(x => x.WorkspaceId == name); i++)
                name = $"{baseName} {i}";

            // Passes PublicCancellationToken.None, so this creation cannot be cancelled from here,
            // not even by Dispose.
            IChartsWorkspaceModel workspace = await _workspaceCreatorService.CreateWorkspaceAsync(name,
                _chartRepository.LocalChartContext.SymbolName, PublicCancellationToken.None);
            // A null result leaves the current selection unchanged.
            if (workspace != null)
                _workspaceSelectorService.SelectWorkspace(workspace);
        }

        /// <summary>
        /// Shared by the readiness and offline events, because either one can change both
        /// WorkspacesAreReady and the create command's enabled state.
        /// </summary>
        private void OnStateChanged()
        {
            RaisePropertyChanged(nameof(WorkspacesAreReady));
            _createWorkspaceCommand.RaiseCanExecuteChanged();
        }

        private void OnWorkspacesChanged()
        {
            RaisePropertyChanged(nameof(Workspaces));
            // The selected view model can appear or disappear as the list changes even when the
            // selector's model stays the same.
            RaisePropertyChanged(nameof(SelectedWorkspace));
        }

        private void OnSelectedWorkspaceUpdated()
        {
            RaisePropertyChanged(nameof(SelectedWorkspace));
        }

        public void Dispose()
        {
            // Handlers are removed first so no event reaches the command or collection after they
            // are disposed.
            _chartsWorkspaceRepository.IsReadyChanged -= OnStateChanged;
            _chartsWorkspaceRepository.OfflineStatusUpdated -= OnStateChanged;
            _workspaces.Changed -= OnWorkspacesChanged;
            _workspaceSelectorService.SelectedWorkspaceUpdated -= OnSelectedWorkspaceUpdated;
            _createWorkspaceCommand.Dispose();
            _workspaces.Dispose();
        }
    }
}
