/*
 * Holds only one workspace id; the repository makes one instance per loaded id through its
 * factory.
 */
using Core.Container.Attributes;
using Mobile.Domain.Chart.Workspaces;

namespace Mobile.Infrastructure.Chart.Workspace
{
    [Export(InstanceKind.MultiInstance, typeof(IChartsWorkspaceModel))]
    public class ChartsWorkspaceModel : IChartsWorkspaceModel
    {
        public ChartsWorkspaceModel(string workspaceId)
        {
            WorkspaceId = workspaceId;
        }

        public string WorkspaceId { get; }
    }
}
