/*
 * Maps invite deep links to the invite app. A URI ending in invite opens it with default
 * parameters, and one ending in invite/invited_traders opens it on the invited-traders tab. Both
 * checks are synchronous, so the result is wrapped in a completed task.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Apps.Invite.InviteTabs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public class InviteDeepLinkParser : SpecificPrefixDeepLinkParserBase
    {
        public const string Prefix = "invite";
        public const string InvitedTraders = "invited_traders";

        private readonly Regex _invitedTradersTabDeepLinkRegex = new Regex($"{Prefix}\\/{InvitedTraders}\\/?$");


        /// <summary>
        /// Matches only when the URI ends right at the prefix, so invite/invited_traders fails here
        /// and falls through to the tab regex.
        /// </summary>
        private readonly Regex _mainDeepLinkRegex = new Regex($"{Prefix}\\/?$");


        protected override Task<IBackStackConfiguration> ParseInternal(string uri, NameValueCollection _,
            IPublicCancellationToken __)
        {
            // A URI cannot end both in invite and in invite/invited_traders, so at most one helper
            // returns non-null; null from both means the link is not handled.
            return Task.FromResult(TryParseMainDeepLink(uri) ?? TryParseInvitedTradersDeepLink(uri));
        }

        private IBackStackConfiguration TryParseMainDeepLink(string uri)
        {
            if (!_mainDeepLinkRegex.IsMatch(uri))
                return null;

            return BackStackConfigurationFactory.InviteApp.Create(new InviteAppViewModelParameters());
        }

        private IBackStackConfiguration TryParseInvitedTradersDeepLink(string uri)
        {
            if (!_invitedTradersTabDeepLinkRegex.IsMatch(uri))
                return null;

            var parameters = new InviteAppViewModelParameters
            {
                DesiredTabKind = InviteTabs.InvitedTraders
            };

            return BackStackConfigurationFactory.InviteApp.Create(parameters);
        }
    }
}
