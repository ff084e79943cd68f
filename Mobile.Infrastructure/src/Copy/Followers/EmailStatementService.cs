/*
 * Tells the server to turn sending of a follower's own statement on or off. ChangeSendOwnStatement
 * first awaits the communicator's readiness. It then sends one request built from the follower's
 * Id and the flag, and awaits the typed response. The response content is awaited but never
 * inspected.
 */
using Core.Container.Attributes;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Copy.Followers;

[Export(InstanceKind = InstanceKind.Scope, ExportedType = typeof(IEmailStatementService))]
public class EmailStatementService : IEmailStatementService
{
    private readonly ICIdCommunicator _cIdCommunicator;

    public EmailStatementService(ICIdCommunicator cIdCommunicator)
    {
        _cIdCommunicator = cIdCommunicator;
    }

    public async Task ChangeSendOwnStatement(IFollower follower, bool sendOwnStatement, IPublicCancellationToken cancellationToken)
    {
        // Readiness is awaited before the request is built, so an early call waits rather than
        // sending straight away.
        await _cIdCommunicator.ReadyAsync(cancellationToken);

        var request = new ProtoJMChangeSendOwnStatementReq
        {
            StrategyFollowerId = follower.Id,
            SendOwnStatement = sendOwnStatement
        };

        await _cIdCommunicator.SendRequestAsTask<ProtoJMChangeSendOwnStatementRes>(request, cancellationToken);
    }
}
