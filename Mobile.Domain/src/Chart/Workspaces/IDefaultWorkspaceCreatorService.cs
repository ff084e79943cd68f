/*
 * Creates the default charts workspace as a cancellable task that yields its model.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Chart.Workspaces
{
    public interface IDefaultWorkspaceCreatorService
    {
        Task<IChartsWorkspaceModel> CreateDefaultWorkspaceAsync( IPublicCancellationToken publicCancellationToken );
    }
}
