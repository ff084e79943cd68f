/*
 * Contract for creating a chart workspace from a name and a symbol, asynchronously and
 * cancellably, with an event announcing each created workspace model.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Chart.Workspaces
{
    public interface IWorkspaceCreatorService
    {
        event Action<IChartsWorkspaceModel> WorkspaceCreated;

        Task<IChartsWorkspaceModel> CreateWorkspaceAsync(string workspaceName, string symbolName, IPublicCancellationToken publicCancellationToken);
    }
}
