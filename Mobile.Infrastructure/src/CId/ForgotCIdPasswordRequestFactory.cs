/*
 * Builds the protobuf message for a forgot-password request, and
 * IBuildConfiguration.IsElronexBroker decides which one. Builds for other brokers get a reset
 * request whose email is the user name, whose broker name is the build's
 * OriginalImmutableSimplifiedName, and whose redirect app name is the fixed "Mobile". ELRONEX
 * builds get a forgot-password request that carries the user name as Username.
 * ForgotCIdPasswordService sends whichever object comes back.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId;
using Mobile.Infrastructure.Connection;

namespace Mobile.Infrastructure.CId
{
    [Export(InstanceKind.Instance, typeof(IForgotCIdPasswordRequestFactory))]
    public sealed class ForgotCIdPasswordRequestFactory : IForgotCIdPasswordRequestFactory
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IElronexRequestWithBrokerIdInitializationService _elronexRequestWithBrokerIdInitializationService;

        public ForgotCIdPasswordRequestFactory(
            IBuildConfiguration buildConfiguration,
            IElronexRequestWithBrokerIdInitializationService elronexRequestWithBrokerIdInitializationService)
        {
            _buildConfiguration = buildConfiguration;
            _elronexRequestWithBrokerIdInitializationService = elronexRequestWithBrokerIdInitializationService;
        }

        /// <summary>
        /// Returns a different message type depending on the build's broker, so callers get an
        /// untyped object. The ELRONEX request is then filled in further by the initialization
        /// service.
        /// </summary>
        public object Create(string userName)
        {
            // The same userName goes into Email here and into Username below; this method does not
            // check its format.
            if (!_buildConfiguration.IsElronexBroker)
            {
                return new Core.Protobuf.CId.Messages.ProtoCIDResetPellaroPasswordReq
                {
                    Email = userName,
                    BrokerName = _buildConfiguration.OriginalImmutableSimplifiedName,
                    RedirectAppName = "Mobile"
                };
            }

            var request = new Core.Protobuf.CId.Messages.ProtoCHElronexForgotPellaroPasswordReq
            {
                Username = userName
            };

            // The caller receives this same instance, so initialization has to happen before it is
            // returned.
            _elronexRequestWithBrokerIdInitializationService.Initialize(request);
            return request;
        }
    }
}
