/*
 * Holds workspace models as repository items, reports offline status and raises
 * OfflineStatusUpdated for changes to that status.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Collections;
using System;

namespace Mobile.Domain.Chart.Workspaces
{
    public interface IChartsWorkspaceRepository : IReadyStatusProvider
    {
        IRepositoryItems<IChartsWorkspaceModel> Workspaces { get; }

        bool IsOffline { get; }

        event Action OfflineStatusUpdated;
    }
}
