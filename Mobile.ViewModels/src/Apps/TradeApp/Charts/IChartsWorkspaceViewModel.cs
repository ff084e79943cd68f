/*
 * Wraps one charts workspace model with its id, whether it may be removed, and the command that
 * removes it.
 */
using System;
using Core.Binding.Core;
using Mobile.Domain.Chart.Workspaces;

namespace Mobile.ViewModels.Apps.TradeApp.Charts
{
    public interface IChartsWorkspaceViewModel : IDisposable
    {
        string WorkspaceId { get; }
        IChartsWorkspaceModel Model { get; }
        bool IsRemovable { get; }

        IMobileCommand RemoveWorkspaceCommand { get; }
    }
}
