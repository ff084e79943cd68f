/*
 * Sends confirmation-email requests through the CId communicator and returns the success flag and
 * server error as a tuple, leaving any display to the caller. The two variants differ in where the
 * broker name comes from: the current broker configuration or the build's original broker. Only
 * the first sets RedirectAppName. Readiness follows the main connection status provider passed to
 * the base, not the communicator.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Parameters;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Account
{
    [Export(typeof(ISendEmailConfirmationRequestService))]
    public class SendEmailConfirmationRequestService : ReadyStatusWrapper, ISendEmailConfirmationRequestService
    {
        readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        readonly IBuildConfiguration _buildConfiguration;
        /// <summary>
        /// Holds the communicator used by both requests.
        /// </summary>
        readonly ICIdCommunicator _cIdMainConnectionManager;

        public SendEmailConfirmationRequestService(ICIdCommunicator cIdMainConnectionManager, ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
                                                   IBrokerConfigurationRepository brokerConfigurationRepository, IBuildConfiguration buildConfiguration)
            : base(cIdMainConnectionStatusProvider)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _buildConfiguration = buildConfiguration;
        }

        /// <summary>
        /// Uses the current broker's ImmutableSimplifiedName and a fixed RedirectAppName of
        /// "Mobile". The result's Succeed and Error are returned without inspection.
        /// </summary>
        public async Task<(bool Success, Error Error)> SendEmailConfirmationRequest(IPublicCancellationToken cancellationToken)
        {
            var requestProto = new ProtoCIDSendConfirmationEmailReq
            {
                BrokerName = _brokerConfigurationRepository.CurrentBrokerConfiguration.ImmutableSimplifiedName,
                RedirectAppName = "Mobile"
            };
            var result = await _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDSendConfirmationEmailRes>(requestProto, cancellationToken);
            return (result.Succeed, result.Error);
        }

        /// <summary>
        /// Uses the build's OriginalImmutableSimplifiedName rather than the current broker.
        /// RedirectAppName is left unset here.
        /// </summary>
        public async Task<(bool Success, Error Error)> SendEmailConfirmationRequestForApplicationBroker(IPublicCancellationToken cancellationToken)
        {
            var requestProto = new ProtoCIDSendConfirmationEmailReq {BrokerName = _buildConfiguration.OriginalImmutableSimplifiedName};
            var result = await _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDSendConfirmationEmailRes>(requestProto, cancellationToken);
            return (result.Succeed, result.Error);
        }
    }
}
