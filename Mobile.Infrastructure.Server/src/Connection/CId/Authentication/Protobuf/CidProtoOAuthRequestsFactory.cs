/*
 * Builds the two protobuf messages for broker OAuth sign-in and returns them as object. Both fill
 * the same app name, device name, broker name and client agent from the injected providers.
 * Neither has an Elronex branch, a client IP or a preferred language; they differ only in which
 * token field they set.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Application.Configuration;
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf
{
    [Export(typeof (ICIdProtoOAuthRequestsFactory))]
    public class CidProtoOAuthRequestsFactory : ICIdProtoOAuthRequestsFactory
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdProtoClientAgentProvider _cIdProtoClientAgentProvider;
        private readonly IDeviceNameProvider _deviceNameProvider;
        private readonly IFullApplicationNameProvider _fullApplicationNameProvider;

        public CidProtoOAuthRequestsFactory(ICIdProtoClientAgentProvider cIdProtoClientAgentProvider, IFullApplicationNameProvider fullApplicationNameProvider,
            IDeviceNameProvider deviceNameProvider, IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
            _cIdProtoClientAgentProvider = cIdProtoClientAgentProvider;
            _fullApplicationNameProvider = fullApplicationNameProvider;
            _deviceNameProvider = deviceNameProvider;
        }

        /// <summary>
        /// The first sign-in puts the token received from outside into OneTimeToken of a
        /// one-time-token request.
        /// </summary>
        public object CreateOAuthLoginRequest(string externalToken)
        {
            return new ProtoCIDBrokerOneTimeTokenAuthPellaroReq
            {
                AppName = _fullApplicationNameProvider.GetName(),
                DeviceName = _deviceNameProvider.GetName(),
                BrokerName = _buildConfiguration.OriginalImmutableSimplifiedName,
                ClientAgent = _cIdProtoClientAgentProvider.AgentString,
                OneTimeToken = externalToken,
            };
        }

        /// <summary>
        /// Later sign-ins put a token issued earlier into BrokerToken of a broker-token request, so
        /// callers must pick the method that matches the token they hold.
        /// </summary>
        public object CreateOAuthReloginRequest(string internalToken)
        {
            return new ProtoCIDBrokerTokenAuthPellaroReq
            {
                AppName = _fullApplicationNameProvider.GetName(),
                DeviceName = _deviceNameProvider.GetName(),
                BrokerName = _buildConfiguration.OriginalImmutableSimplifiedName,
                ClientAgent = _cIdProtoClientAgentProvider.AgentString,
                BrokerToken = internalToken
            };
        }
    }
}
