/*
 * Looks up a partner id by nickname and broker name. It uses the shared CId communicator when that
 * is ready; otherwise it opens the CId connection just for this one request. Both paths give a
 * RequestResult that is mapped the same way: success to Ok with the partner id, CANT_ROUTE_REQUEST
 * to SocialNotAvailable, anything else to Error, and cancellation the caller did not ask for to
 * SocialTimedOutResult. IsReady is false while a request is in flight and is set back to true on
 * every exit path.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Domain.Parameters;

namespace Mobile.Infrastructure.Server.Repositories.Social.InviteLinks;

[Export(InstanceKind.SingleInstance, typeof(IPartnerIdRequester))]
public class PartnerIdRequester : ReadyStatusProviderBase, IPartnerIdRequester
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PartnerIdRequester));
    private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly ICIdCommunicator _cIdCommunicator;
    private readonly ICIdConnection _cIdConnection;

    public PartnerIdRequester(ICIdCommunicator cIdCommunicator, ICIdConnection cIdConnection, IBrokerConfigurationRepository brokerConfigurationRepository, IBuildConfiguration buildConfiguration)
        : base(ThreadKind.CalledThread)
    {
        _cIdCommunicator = cIdCommunicator;
        _cIdConnection = cIdConnection;
        _brokerConfigurationRepository = brokerConfigurationRepository;
        _buildConfiguration = buildConfiguration;
        IsReady = true;
    }

    public async Task<Result<string>> RequestPartnerIdAsync(string sponsorNickName, IPublicCancellationToken publicCancellationToken)
    {
        // Cleared before any work so observers see the lookup as in progress; the finally block
        // restores it even when an exception other than cancellation escapes.
        IsReady = false;

        try
        {
            // The broker is identified by the configuration's ImmutableSimplifiedName, not by the
            // plant id the other social requests send.
            var request = new ProtoCIDPartnerIdByNicknameReq
            {
                NickName = sponsorNickName,
                BrokerName = _brokerConfigurationRepository.CurrentBrokerConfiguration.ImmutableSimplifiedName
            };

            RequestResult<ProtoCIDPartnerIdByNicknameRes> response;
            // The path is chosen once per call; if the communicator becomes ready during the
            // fallback, the fallback still runs to its end.
            if (_cIdCommunicator.IsReady)
            {
                _logger.Info("Requesting partner id on main connection ready");
                response = await _cIdCommunicator.SendRequestAsTaskWithTimeout<ProtoCIDPartnerIdByNicknameRes>(request, _buildConfiguration.InviteRequestsTimeout.Seconds(), publicCancellationToken).HandleException();
            }
            else
            {
                _logger.Info("Requesting partner id on main connection unready");
                response = await SendRequestWithMainConnectionUnready(request, publicCancellationToken);
            }

            IsReady = true;

            if (response.Succeed)
            {
                _logger.Info("PartnerId received successfully");
                return new Ok<string>(response.Response.PartnerId);
            }

            if (response.Error.ErrorCode == "CANT_ROUTE_REQUEST")
            {
                _logger.Info("PartnerId request failed with CANT_ROUTE_REQUEST");
                return new SocialNotAvailable<string>();
            }

            // Only this catch-all branch logs the error code and description.
            _logger.Info($"PartnerId request failed; Code: {response.Error.ErrorCode}; Description:{response.Error.Description}");
            return new Error<string>();
        }
        catch (OperationCanceledException)
        {
            _logger.Info("PartnerId request timed out or cancelled");
            IsReady = true;

            // IsReady is already restored before the caller's own cancellation is rethrown; other
            // cancellations become SocialTimedOutResult.
            if (publicCancellationToken.IsCanceled)
                throw;

            return new SocialTimedOutResult<string>();
        }
        finally
        {
            IsReady = true;
        }
    }

    // miriNex sends each partnerId request from WhiteLabel app in separate connection.
    // This workaround do the same thing: tries to establish connection manually and requests partner id.
    private async Task<RequestResult<ProtoCIDPartnerIdByNicknameRes>> SendRequestWithMainConnectionUnready(ProtoCIDPartnerIdByNicknameReq request, IPublicCancellationToken cancellationToken)
    {
        // Connect starts the dedicated connection, and the wait below gives it up to 4 seconds;
        // the IsReady check that follows, not the wait, decides whether to go on.
        _cIdConnection.Connect();

        await _cIdConnection.ReadyAsyncWithTimeout(4.Seconds(), cancellationToken).HandleCancellation();

        // A connection still not ready is disconnected, and a failed result with an empty response
        // and a "Can't establish connection" error is returned instead of throwing.
        if (!_cIdConnection.IsReady)
        {
            _cIdConnection.Disconnect(DisconnectReason.Undefined);
            return new RequestResult<ProtoCIDPartnerIdByNicknameRes>(false, new ProtoCIDPartnerIdByNicknameRes(), new Mobile.Domain.Connection.Error("Can't establish connection"));
        }

        RequestResult<ProtoCIDPartnerIdByNicknameRes> response;
        try
        {
            // This path passes the token's SystemThreadingToken, while the communicator path takes
            // the public token directly.
            response = await _cIdConnection.SendRequestAsTaskWithTimeout<ProtoCIDPartnerIdByNicknameRes>(request, _buildConfiguration.InviteRequestsTimeout.Seconds(), cancellationToken.SystemThreadingToken);
        }
        finally
        {
            // The dedicated connection is closed as soon as the request ends, so it lives only for
            // this request.
            _cIdConnection.Disconnect(DisconnectReason.Undefined);
        }

        return response;
    }
}
