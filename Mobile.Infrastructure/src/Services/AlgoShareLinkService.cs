/*
 * Shares a link to an algorithm. It puts the algorithm id into a relative path and hands that path
 * to the base class, which resolves it against the configured web base URL, may append the user's
 * nickname and opens the share.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Services
{
    [Export(typeof(IAlgoShareLinkService))]
    public class AlgoShareLinkService :
        MiriNexWebUrlShareLinkService,
        IAlgoShareLinkService
    {
        private const String RelativeUri = "/algo/{0}";

        public AlgoShareLinkService(IShareLinkService shareLinkService,
            IBuildConfiguration buildConfiguration,
            ICIdLoggedInUserService loggedInUserService,
            IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded) : base(shareLinkService, buildConfiguration, loggedInUserService, addParametersToUrlServiceIfNeeded)
        {
        }

        public async Task Share(Int32 algorithmId)
        {
            // For id 42 the relative path becomes /algo/42. No title is passed, so the base shares
            // the URL without one.
            await ShareLink(RelativeUri.Format(algorithmId.ToString()));
        }
    }
}
