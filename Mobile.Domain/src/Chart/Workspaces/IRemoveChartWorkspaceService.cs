/*
 * Contract for removing a chart workspace by id. The asynchronous call reports success as a bool,
 * and WorkspaceRemoved is an event that takes a string.
 */
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Chart.Workspaces;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Chart.Workspaces
{
    public interface IRemoveChartWorkspaceService
    {
        event Action<string> WorkspaceRemoved;

        /// <summary>False when the workspace could not be removed.</summary>
        Task<bool> TryRemoveWorkspaceAsync(string workspaceId, IPublicCancellationToken cancellationToken);

    }
}
