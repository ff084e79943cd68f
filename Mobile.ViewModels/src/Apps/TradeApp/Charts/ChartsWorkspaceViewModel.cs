/*
 * Wraps one chart workspace model for the workspace selector and gives it an async command that
 * removes the workspace through the removal service. Whether removal is allowed is computed from
 * the repository each time it is asked: the repository must be online and hold more than one
 * workspace. That count changes elsewhere, so every change of the repository's workspace
 * collection makes the command query again, until Dispose unhooks it.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Chart.Workspaces;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Apps.TradeApp.Charts
{
    /// <summary>
    /// One entry of the workspace selector. The last remaining workspace cannot be removed.
    /// </summary>
    public class ChartsWorkspaceViewModel : IChartsWorkspaceViewModel
    {
        private readonly IChartsWorkspaceRepository _chartsWorkspaceRepository;
        private readonly IRemoveChartWorkspaceService _removeChartWorkspaceService;
        private readonly AsyncMobileRelayCommand _removeWorkspaceCommand;

        public ChartsWorkspaceViewModel(IChartsWorkspaceModel model,
            IChartsWorkspaceRepository chartsWorkspaceRepository,
            IRemoveChartWorkspaceService removeChartWorkspaceService)
        {
            Model = model;
            _chartsWorkspaceRepository = chartsWorkspaceRepository;
            _removeChartWorkspaceService = removeChartWorkspaceService;
            // The can-execute predicate reads IsRemovable live rather than a cached flag, so the
            // command state follows the repository.
            _removeWorkspaceCommand = new AsyncMobileRelayCommand(RemoveWorkspace, () => IsRemovable);
            _chartsWorkspaceRepository.Workspaces.Changed += _removeWorkspaceCommand.RaiseCanExecuteChanged;
        }

        public string WorkspaceId => Model.WorkspaceId;

        public IChartsWorkspaceModel Model { get; }

        public bool IsRemovable => !_chartsWorkspaceRepository.IsOffline && _chartsWorkspaceRepository.Workspaces.Count > 1;

        public IMobileCommand RemoveWorkspaceCommand => _removeWorkspaceCommand;

        private async Task RemoveWorkspace()
        {
            // Checked again at run time because the state can change between the command being
            // enabled and it running, for example when the repository goes offline.
            if (!IsRemovable)
                return;

            await _removeChartWorkspaceService.TryRemoveWorkspaceAsync(WorkspaceId, PublicCancellationToken.None);
        }

        public void Dispose()
        {
            // Unhook before disposing the command so a later collection change cannot reach
            // RaiseCanExecuteChanged on a disposed command.
            _chartsWorkspaceRepository.Workspaces.Changed -= _removeWorkspaceCommand.RaiseCanExecuteChanged;
            _removeWorkspaceCommand.Dispose();
        }
    }
}
