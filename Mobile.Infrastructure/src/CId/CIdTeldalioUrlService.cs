/*
 * Builds the account settings page URL from a one-time auth token and a session id, both fetched
 * through the CId communicator. GetAccountSettingsUrl waits for the communicator, then requests
 * the token and the session id one after the other. If either comes back null it returns
 * ErrorSendingRequest; otherwise it joins the fixed link and a query string of token, product,
 * language and session id.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Server.QualityStatistics;

namespace Mobile.Infrastructure.CId
{
    [Export(InstanceKind.SingleInstance, typeof(ICIdTeldalioUrlService))]
    public class CIdTeldalioUrlService : ICIdTeldalioUrlService
    {
        /// <summary>
        /// Base of the returned URL; the built query string is appended after a '?'.
        /// </summary>
        private const string TeldalioAccountSettingsLink = "https://id.trading-platform.example/my/settings/accounts";

        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;

        public CIdTeldalioUrlService(ICIdCommunicator cIdCommunicator,
                                     ICIdLoggedInUserService cIdLoggedInUserService)
        {
            _cIdCommunicator = cIdCommunicator;
            _cIdLoggedInUserService = cIdLoggedInUserService;
        }

        public async Task<GetUrlActionResult> GetAccountSettingsUrl(IPublicCancellationToken token)
        {
            await _cIdCommunicator.ReadyAsync(token);
            string? oneTimeAuthToken = await GetOneTimeAuthToken(token);

            // A null token ends the flow before the session id request is sent.
            if (oneTimeAuthToken == null)
                return new GetUrlActionResult(GetUrlActionError.ErrorSendingRequest);

            string? sessionId = await GetSessionId(token);

            if (sessionId == null)
                return new GetUrlActionResult(GetUrlActionError.ErrorSendingRequest);

            // Falls back to "en" when no user is logged in or the preferred language is null.
            string preferredLanguage = _cIdLoggedInUserService.LoggedInUser?.PreferredLanguage ?? "en";

            var queryStringBuilder = new QueryStringBuilder();
            // An empty token or session id passes the null checks above, so ignoreIfEmpty governs
            // whether those pairs reach the query string.
            queryStringBuilder.Add("oneTimeAuthToken", oneTimeAuthToken, ignoreIfEmpty: true);
            queryStringBuilder.Add("product", "mobile", ignoreIfEmpty: true);
            queryStringBuilder.Add("lang", preferredLanguage, ignoreIfEmpty: true);
            queryStringBuilder.Add("sessionId", sessionId, ignoreIfEmpty: true);

            // The builder is formatted through its string conversion, giving the link, a '?' and
            // then the built query.
            return new GetUrlActionResult(string.Format("{0}?{1}", TeldalioAccountSettingsLink, queryStringBuilder));
        }

        private async Task<string?> GetOneTimeAuthToken(IPublicCancellationToken token)
        {
            var requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoCIDGetOneTimeAuthTokenRes>(
                                                          new ProtoCIDGetOneTimeAuthTokenReq(),
                                                          token);

            // A failed request yields null, which the caller maps to ErrorSendingRequest; the
            // response is read only when the request succeeded.
            return requestResult.Succeed ? requestResult.Response.OneTimeAuthToken : null;
        }

        private async Task<string?> GetSessionId(IPublicCancellationToken token)
        {
            var requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoCHGetSessionIdRes>(
                                                          new ProtoCHGetSessionIdReq(),
                                                          token);

            return requestResult.Succeed ? requestResult.Response.SessionId : null;
        }
    }
}
