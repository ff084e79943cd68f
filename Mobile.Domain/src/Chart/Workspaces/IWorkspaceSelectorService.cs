using System;

namespace Mobile.Domain.Chart.Workspaces
{
    public interface IWorkspaceSelectorService
    {
        /// <summary>Null until a workspace is selected.</summary>
        IChartsWorkspaceModel SelectedWorkspace { get; }

        /// <summary>Selects the workspace; SelectedWorkspace changes once its charts have loaded.</summary>
        void SelectWorkspace(IChartsWorkspaceModel workspace);

        event Action SelectedWorkspaceUpdated;
    }
}
