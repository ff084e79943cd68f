/*
 * Help page URL templates for the invite tabs. The first four hold a {0} placeholder that string
 * formatting fills with the theme value, and all five ask the help page to hide navigation and
 * search.
 */
namespace Mobile.ViewModels.Apps.Invite
{
    public static class InviteConstants
    {
        public const string InviteLinkHelpUrl = "https://help.tradingplatform.example/invite/invite-link/?theme=" + "{0}" + "&hideNavigation=true&hideSearch=true";
        public const string InvitedTradersHelpUrl = "https://help.tradingplatform.example/invite/invited-traders/?theme=" + "{0}" + "&hideNavigation=true&hideSearch=true";
        public const string InvitePartnerHelpUrl = "https://help.tradingplatform.example/invite/partner/?theme=" + "{0}" + "&hideNavigation=true&hideSearch=true";
        public const string InviteSettingsHelpUrl = "https://help.tradingplatform.example/invite/settings/?theme=" + "{0}" + "&hideNavigation=true&hideSearch=true";
        /// <summary>
        /// No theme placeholder here, so it can be used as is without formatting.
        /// </summary>
        public const string InviteHelpUrl = "https://help.tradingplatform.example/invite/invite-link/?hideNavigation=true&hideSearch=true";
    }
}
