/*
 * A charts workspace model exposing only its workspace id string.
 */
namespace Mobile.Domain.Chart.Workspaces
{
    public interface IChartsWorkspaceModel
    {
        string WorkspaceId { get; }
    }
}
