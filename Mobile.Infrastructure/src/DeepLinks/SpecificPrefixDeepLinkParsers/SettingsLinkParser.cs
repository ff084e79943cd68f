/*
 * Recognises only the settings alerts deep link. A URI ending in settings/alerts, with an optional
 * trailing slash, builds a two-entry stack: the trade app with default parameters, then the
 * settings screen opened on its alerts tab. Every other URI yields null.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Settings.Tabs;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public sealed class SettingsLinkParser : SpecificPrefixDeepLinkParserBase
    {
        public const string Prefix = "settings";
        public const string Alerts = "alerts";

        /// <summary>
        /// The unescaped slash matches a literal slash just as \/ does. RegexOptions.Compiled
        /// accepts a higher construction cost in exchange for faster matching on each parse.
        /// </summary>
        private readonly Regex _alertsRegex = new Regex($"{Prefix}/{Alerts}\\/?$", RegexOptions.Compiled);

        protected override Task<IBackStackConfiguration> ParseInternal(string uri, NameValueCollection _,
            IPublicCancellationToken __)
        {
            return Task.FromResult(TryParseAlertsLink(uri));
        }

        private IBackStackConfiguration TryParseAlertsLink(string uri)
        {
            var match = _alertsRegex.Match(uri);

            if (!match.Success)
                return null;

            // The trade app is listed first with default parameters, so no particular tab is
            // requested beneath the settings screen.
            return new BackStackConfiguration(
                new BackStackConfigurationItem(typeof(TradeAppViewModel), new TradeAppViewModelParameters()),
                new BackStackConfigurationItem(typeof(SettingsViewModel), new TabbedViewModelInitParameters<SettingTabKind>
                {
                    DesiredTabKind = SettingTabKind.Alerts
                }));
        }
    }
}
