/*
 * Deletes a chart workspace on the server and raises WorkspaceRemoved with its id only when the
 * server reports success. Cancellation is checked before waiting for the communicator, after it is
 * ready and after the reply; each check returns false without raising the event.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Chart.Workspaces;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;

namespace Mobile.Infrastructure.Chart.Workspace
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(IRemoveChartWorkspaceService))]
    public class RemoveChartWorkspaceService : IRemoveChartWorkspaceService
    {
        private readonly ICIdCommunicator _cIdCommunicator;

        public RemoveChartWorkspaceService(ICIdCommunicator cIdCommunicator)
        {
            _cIdCommunicator = cIdCommunicator;
        }

        public event Action<string> WorkspaceRemoved;

        public async Task<bool> TryRemoveWorkspaceAsync(string workspaceId,
            IPublicCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCanceled)
                return false;

            await _cIdCommunicator.ReadyAsync(cancellationToken);

            if (cancellationToken.IsCanceled)
                return false;

            var request = new ProtoSLDeleteChartReq { Workspace = workspaceId };
            var result = await _cIdCommunicator.SendRequestAsTask<ProtoSLDeleteChartRes>(request, cancellationToken);

            // This check comes after the reply arrives, so a cancelled call returns false even
            // when the server already did the delete.
            if (cancellationToken.IsCanceled)
                return false;

            // This is the only path that raises the event; every false return leaves listeners
            // unaware of any change.
            if (result.Succeed)
            {
                WorkspaceRemoved.Raise(workspaceId);
                return true;
            }

            return false;
        }
    }
}
