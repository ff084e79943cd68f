/*
 * Requests a one-time token for Elronex pages from the CId server and wraps the outcome in a
 * GetTokenResult. The broker id and client id initialization services fill the request before it
 * is sent through the communicator. The same communicator is also handed to the ReadyStatusWrapper
 * base.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Infrastructure.Connection;
using Mobile.Infrastructure.Server.Extensions;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    [Export(typeof(IElronexOneTimeTokenService))]
    public sealed class ElronexOneTimeTokenService : ReadyStatusWrapper, IElronexOneTimeTokenService
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IElronexRequestWithBrokerIdInitializationService _elronexRequestWithBrokerIdInitializationService;
        private readonly IElronexRequestWithClientIdInitializationService _elronexRequestWithClientIdInitializationService;

        public ElronexOneTimeTokenService
        (
            ICIdCommunicator cIdCommunicator,
            IElronexRequestWithBrokerIdInitializationService elronexRequestWithBrokerIdInitializationService,
            IElronexRequestWithClientIdInitializationService elronexRequestWithClientIdInitializationService
        ) : base(cIdCommunicator)
        {
            _cIdCommunicator = cIdCommunicator;
            _elronexRequestWithBrokerIdInitializationService = elronexRequestWithBrokerIdInitializationService;
            _elronexRequestWithClientIdInitializationService = elronexRequestWithClientIdInitializationService;
        }

        /// <summary>
        /// On success the result carries the response's OneTimeToken and no error; on failure it
        /// carries the mapped error and a null token. The cancellation token is passed straight to
        /// the communicator.
        /// </summary>
        public async Task<GetTokenResult> RequestToken(IPublicCancellationToken cancellationToken)
        {
            var request = new ProtoCHElronexGetOneTimeTokenReq();
            _elronexRequestWithBrokerIdInitializationService.Initialize(request);
            _elronexRequestWithClientIdInitializationService.Initialize(request);
            RequestResult<ProtoCHElronexGetOneTimeTokenRes> requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoCHElronexGetOneTimeTokenRes>(request, cancellationToken);
            if (requestResult.Succeed)
            {
                return new GetTokenResult(true, null, requestResult.Response.OneTimeToken);
            }
            var error = GetSpecifiedError(requestResult.Error);
            return new GetTokenResult(false, error, null);
        }

        /// <summary>
        /// The server error code is translated to the domain enum. An Unknown code is replaced by a
        /// new UnknownError, and any other code returns the original error unchanged. A null error
        /// yields a null code, which falls to the default branch and returns null.
        /// </summary>
        private static Error GetSpecifiedError(Error error)
        {
            var errorCode = error?.ErrorCode.TranslateToDomain();
            switch (errorCode)
            {
                case Mobile.Domain.Trading.ErrorCode.Unknown:
                    return new UnknownError();
                default:
                    return error;
            }
        }
    }
}
