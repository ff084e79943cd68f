using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Chart.Workspaces;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.FindSymbol;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Controls.ActionButton;

namespace Mobile.ViewModels.Apps.TradeApp.Charts
{
    /// <summary>
    /// The charts tab's action button: the user picks a symbol and a chart of it is added to the
    /// selected workspace. Nothing is added when the picker is left without a symbol or no
    /// workspace is selected.
    /// </summary>
    public class AddChartActionButtonCommandFactory : IAddChartActionButtonCommandFactory
    {
        private readonly IFindSymbolService _findSymbolService;
        private readonly IWorkspaceChartService _workspaceChartService;
        private readonly IWorkspaceSelectorService _workspaceSelectorService;

        public AddChartActionButtonCommandFactory(IFindSymbolService findSymbolService,
            IWorkspaceChartService workspaceChartService,
            IWorkspaceSelectorService workspaceSelectorService)
        {
            _findSymbolService = findSymbolService;
            _workspaceChartService = workspaceChartService;
            _workspaceSelectorService = workspaceSelectorService;
        }

        public IActionButtonCommand Create()
        {
            return new ActionButtonCommand(new AsyncMobileRelayCommand(AddChartAsync), ActionButtonType.AddChart, () => MobileStrings.Chart);
        }

        private async Task AddChartAsync()
        {
            IChartsWorkspaceModel workspace = _workspaceSelectorService.SelectedWorkspace;
            if (workspace == null)
                return;

            ILightSymbol symbol = await _findSymbolService.FindSymbolAsync();
            if (symbol == null)
                return;

            await _workspaceChartService.CreateChartAsync(workspace.WorkspaceId, symbol.Name, PublicCancellationToken.None);
        }
    }
}
