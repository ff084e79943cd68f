/*
 * Shares a link to a symbol page, built from the symbol name. It passes an empty title and leaves
 * URL building and sharing to the inherited ShareLink.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.SingleInstancePerApplication, new[] {typeof(ISymbolShareLinkService)})]
    public class SymbolShareLinkService : MiriNexWebUrlShareLinkService, ISymbolShareLinkService
    {
        private const string RelativeUri = "/symbols/{0}";

        public SymbolShareLinkService(IShareLinkService shareLinkService, IBuildConfiguration buildConfiguration, ICIdLoggedInUserService loggedInUserService,
            IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded)
            : base(shareLinkService, buildConfiguration, loggedInUserService, addParametersToUrlServiceIfNeeded)
        {
        }

        public async Task Share(string symbolName)
        {
            // For example, "EURUSD" gives the relative path "/symbols/EURUSD".
            await ShareLink(RelativeUri.Format(symbolName), "", true);
        }
    }
}
