/*
 * Shares a link to a copy-trading strategy provider. It builds the relative path from the
 * provider's Id and a localized title from its Name. URL building and sharing are left to the
 * inherited ShareLink.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.SingleInstancePerApplication, new[] {typeof(IStrategyProviderShareLinkService)})]
    public class StrategyProviderShareLinkService : MiriNexWebUrlShareLinkService, IStrategyProviderShareLinkService
    {
        // Format fills {0} with the provider Id; for example, Id 42 gives "/copy/strategy/42".
        private const string RelativeUri = "/copy/strategy/{0}";

        public StrategyProviderShareLinkService(IShareLinkService shareLinkService, IBuildConfiguration buildConfiguration,
            ICIdLoggedInUserService loggedInUserService, IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded)
            : base(shareLinkService, buildConfiguration, loggedInUserService, addParametersToUrlServiceIfNeeded)
        {
        }

        public async Task Share(IStrategyProvider strategyProvider)
        {
            // The third ShareLink argument is true here, and also in SymbolShareLinkService.
            await ShareLink(RelativeUri.Format(strategyProvider.Id), MobileStrings.Share_0_StrategyLinkTo.Format(strategyProvider.Name), true);
        }
    }
}
