/*
 * Fetches the list of chart workspace ids over the CId connection, returning null whenever no list
 * is available. Cancellation is checked before waiting for the communicator, after it is ready and
 * after the request, and each check returns null. A successful reply without a list and a failed
 * request also return null; only the failure is logged.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Chart.Workspaces;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;

namespace Mobile.Infrastructure.Chart.Workspace
{
    [Export(InstanceKind.Singleton, typeof(IChartsWorkspaceLoader))]
    public class ChartsWorkspaceLoader : IChartsWorkspaceLoader
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ChartsWorkspaceLoader));
        private readonly ICIdCommunicator _cIdCommunicator;

        public ChartsWorkspaceLoader(ICIdCommunicator cIdCommunicator)
        {
            _cIdCommunicator = cIdCommunicator;
        }

        public async Task<IReadOnlyCollection<string>> LoadWorkspacesAsync(IPublicCancellationToken cancellationToken)
        {
            if(cancellationToken.IsCanceled)
            {
                return null;
            }

            await _cIdCommunicator.ReadyAsync(cancellationToken);

            if (cancellationToken.IsCanceled)
            {
                return null;
            }

            var workspacesRequest = new ProtoSLWorkspaceListReq();

            var requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoSLWorkspaceListRes>(workspacesRequest, cancellationToken);

            // Response is read only when Succeed is true, and this null check runs first, so the
            // success branch below never returns a null list.
            if (cancellationToken.IsCanceled || (requestResult.Succeed && requestResult.Response.Workspace == null))
            {
                return null;
            }

            if (requestResult.Succeed)
            {
                return requestResult.Response.Workspace;
            }
            else
            {
                _logger.Info($"Failed to load workspaces: {requestResult.Error}");
                return null;
            }
        }
    }
}
