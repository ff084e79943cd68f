/*
 * Builds the protobuf messages for CId sign-in, social sign-in and sign-up, and returns them as
 * object, so the sending code must handle the concrete type. Token and credential requests branch
 * on IsElronexBroker. Elronex builds set only the token, or the login and password, then pass the
 * message to the broker-id initialization service. Other builds fill the app name, device name,
 * broker name and client agent from the injected providers. Social sign-in and sign-up have no
 * Elronex branch.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Connection;
using Mobile.Infrastructure.Server.Extensions;
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf
{
    [Export(typeof (ICIdProtoAuthRequestsFactory))]
    public sealed class CIdProtoAuthRequestsFactory : ICIdProtoAuthRequestsFactory
    {
        /// <summary>
        /// Sent as ClientIp or OriginalClientIp in credential, social and sign-up requests; the
        /// token requests carry no client IP.
        /// </summary>
        private const string FakeClientIp = "0.0.0.0";
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdProtoClientAgentProvider _cIdProtoClientAgentProvider;
        private readonly IDeviceNameProvider _deviceNameProvider;
        private readonly IFullApplicationNameProvider _fullApplicationNameProvider;
        private readonly ICIdPreferredLanguageProvider _icIdPreferredLanguageProvider;
        private readonly IElronexRequestWithBrokerIdInitializationService _elronexRequestWithBrokerIdInitializationService;

        public CIdProtoAuthRequestsFactory(ICIdProtoClientAgentProvider cIdProtoClientAgentProvider, ICIdPreferredLanguageProvider icIdPreferredLanguageProvider, 
            IElronexRequestWithBrokerIdInitializationService elronexRequestWithBrokerIdInitializationService, IFullApplicationNameProvider fullApplicationNameProvider,
            IDeviceNameProvider deviceNameProvider, IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
            _cIdProtoClientAgentProvider = cIdProtoClientAgentProvider;
            _icIdPreferredLanguageProvider = icIdPreferredLanguageProvider;
            _elronexRequestWithBrokerIdInitializationService = elronexRequestWithBrokerIdInitializationService;
            _fullApplicationNameProvider = fullApplicationNameProvider;
            _deviceNameProvider = deviceNameProvider;
        }

        /// <summary>
        /// Takes a stored auth token. In non-Elronex builds the message sets no KeepLoggedIn or
        /// ClientIp, only the identification fields and the token.
        /// </summary>
        public object CreateAuthenticateWithTokenRequest(string authToken)
        {
            if (_buildConfiguration.IsElronexBroker)
            {
                return CreateAuthenticateWithTokenRequestElronex(authToken);
            }

            // BrokerName comes from OriginalImmutableSimplifiedName here and in every non-Elronex
            // message in this class.
            return new ProtoCHPellaroTokenAuthReq
            {
                AppName = _fullApplicationNameProvider.GetName(),
                DeviceName = _deviceNameProvider.GetName(),
                AuthToken = authToken,
                BrokerName = _buildConfiguration.OriginalImmutableSimplifiedName,
                ClientAgent = _cIdProtoClientAgentProvider.AgentString
            };
        }


        /// <summary>
        /// Passes the third-party access token and maps ExternalTokenType to the proto provider
        /// through ToProto. Unlike credential sign-in, it also sends the preferred language.
        /// </summary>
        public object CreateAuthenticateWithExternalTokenRequest(string externalToken,
               ExternalTokenType externalTokenType, bool keepLoggedIn)
        {
            return new ProtoCHSocialAuthPellaroReq
            {
                AppName = _fullApplicationNameProvider.GetName(),
                DeviceName = _deviceNameProvider.GetName(),
                AccessToken = externalToken,
                KeepLoggedIn = keepLoggedIn,
                Provider = externalTokenType.ToProto(),
                ClientAgent = _cIdProtoClientAgentProvider.AgentString,
                ClientIp = FakeClientIp,
                PreferredLanguage = _icIdPreferredLanguageProvider.PreferredLanguage,
                BrokerName = _buildConfiguration.OriginalImmutableSimplifiedName
            };
        }

        /// <summary>
        /// Elronex builds set only Username and Password before initialization; the other path adds
        /// KeepLoggedIn and the client identification fields.
        /// </summary>
        public object CreateAuthenticateWithCredentialsRequest(string login, string password, bool keepLoggedIn)
        {
            if (_buildConfiguration.IsElronexBroker)
            {
                return CreateAuthenticateWithCredentialsRequestElronex(login, password, keepLoggedIn);
            }

            return new ProtoCHAuthPellaroReq
            {
                AppName = _fullApplicationNameProvider.GetName(),
                DeviceName = _deviceNameProvider.GetName(),
                BrokerName = _buildConfiguration.OriginalImmutableSimplifiedName,
                Login = login,
                Password = password,
                KeepLoggedIn = keepLoggedIn,
                ClientAgent = _cIdProtoClientAgentProvider.AgentString,
                ClientIp = FakeClientIp,
            };
        }

        /// <summary>
        /// Sign-up uses OriginalClientAgent and OriginalClientIp in place of ClientAgent and
        /// ClientIp. It always sends RedirectAppName "Mobile" along with the preferred language.
        /// </summary>
        public object CreateSignUpRequest(string email, string password)
        {
            return new ProtoCHCreatePellaroReq
            {
                AppName = _fullApplicationNameProvider.GetName(),
                DeviceName = _deviceNameProvider.GetName(),
                BrokerName = _buildConfiguration.OriginalImmutableSimplifiedName,
                Email = email,
                Password = password,
                OriginalClientAgent = _cIdProtoClientAgentProvider.AgentString,
                OriginalClientIp = FakeClientIp,
                PreferredLanguage = _icIdPreferredLanguageProvider.PreferredLanguage,
                RedirectAppName = "Mobile"
            };
        }

        /// <summary>
        /// The refresh token is set first, then Initialize receives the same instance, which is
        /// returned afterward so any fields the service fills travel with it.
        /// </summary>
        private object CreateAuthenticateWithTokenRequestElronex(string authToken)
        {
            var protoMessage = new ProtoCHElronexTokenAuthReq
            {
                ElronexRefreshToken = authToken
            };

            _elronexRequestWithBrokerIdInitializationService.Initialize(protoMessage);

            return protoMessage;
        }

        /// <summary>
        /// Follows the same set-then-Initialize order as the token variant, with login going into
        /// Username.
        /// </summary>
        private object CreateAuthenticateWithCredentialsRequestElronex(string login, string password, bool keepLoggedIn)
        {
            var protoMessage = new ProtoCHElronexAuthPellaroReq
            {
                Username = login,
                Password = password,
            };

            _elronexRequestWithBrokerIdInitializationService.Initialize(protoMessage);

            return protoMessage;
        }
    }
}
