/*
 * Loads workspace names as a read-only string collection, cancellable through a public
 * cancellation token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Chart.Workspaces
{
    public interface IChartsWorkspaceLoader
    {
        Task<IReadOnlyCollection<string>> LoadWorkspacesAsync( IPublicCancellationToken cancellationToken );
    }
}
