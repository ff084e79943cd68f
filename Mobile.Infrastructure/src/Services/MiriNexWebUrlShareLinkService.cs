/*
 * Base class for services that share web links. It resolves a relative path against the web base
 * URL from the build configuration and can append the logged-in user's nickname as the u query
 * parameter. It then passes the URL to the share-link service, with a title only if one was given.
 */
using System.Threading.Tasks;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Services
{
    public abstract class MiriNexWebUrlShareLinkService
    {
        public const string NicknameParameterKey = "u";

        private readonly IAddParametersToUrlServiceIfNeeded _addParametersToUrlServiceIfNeeded;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdLoggedInUserService _loggedInUserService;
        private readonly IShareLinkService _shareLinkService;

        protected MiriNexWebUrlShareLinkService(IShareLinkService shareLinkService,
            IBuildConfiguration buildConfiguration, ICIdLoggedInUserService loggedInUserService,
            IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded)
        {
            _shareLinkService = shareLinkService;
            _buildConfiguration = buildConfiguration;
            _loggedInUserService = loggedInUserService;
            _addParametersToUrlServiceIfNeeded = addParametersToUrlServiceIfNeeded;
        }

        protected async Task ShareLink(string relativeUriWithParameter, string shareTitle = "", bool addNickname = true)
        {
            // Standard Uri combining applies: with a base path of /app and the relative path
            // /algo/7, the result is /algo/7 on the same host, because a leading slash replaces
            // the base path.
            var uri = new System.Uri(new System.Uri(_buildConfiguration.MiriNexWebUrl), relativeUriWithParameter);

            var url = uri.AbsoluteUri;

            if (addNickname)
            {
                // The nickname is null when no user is logged in. The parameter service's result
                // then replaces the URL.
                url = _addParametersToUrlServiceIfNeeded.AddParameters(url, (NicknameParameterKey,
                            _loggedInUserService.LoggedInUser?.Nickname))
                        .NotNull()!;
            }

            // An empty title, which is the default, shares the URL without a title.
            if (shareTitle.IsNullOrEmpty())
            {
                await _shareLinkService.Share(url);
            }
            else
            {
                await _shareLinkService.Share(url, shareTitle);
            }
        }
    }
}
