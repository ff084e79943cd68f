/*
 * Generates one GUID string when constructed and exposes it unchanged, so every consumer of this
 * singleton sees the same client instance id.
 */
using Core.Container.Attributes;
using Core.Tools.Guid;
using Mobile.Domain.Chart.Workspaces;

namespace Mobile.Infrastructure.Chart.Workspace
{
    //This class should live longer than CId communicator
    [Export(InstanceKind.Singleton, typeof(IClientInstanceIdProvider))]
    public class ClientInstanceIdProvider : IClientInstanceIdProvider
    {
        public ClientInstanceIdProvider(IGuidService guidService)
        {
            ClientInstanceId = guidService.CreateNewGuidString();
        }

        public string ClientInstanceId { get; }
    }
}
