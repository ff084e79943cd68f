/*
 * Supplies the fixed build settings of one Android edition of the app through a single lazily
 * created instance. Each setting is an explicit implementation of IBuildConfiguration,
 * IDroidBuildConfiguration or IShowDevelopmentFeatures. Most members return literals. The
 * maintenance file, proxy list, connections-test probe, public settings and the two CBraltar URLs
 * go through Url, and both WebSocket ports go through SocketPort, so the STAND_IN_SERVER
 * environment variable can redirect them. These properties are computed on each read, so the
 * variable is read again every time and a change to it applies to the next read rather than being
 * fixed at startup.
 */
using System;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Configuration.Elronex;

namespace Mobile.Droid.miriNex
{
    /// <summary>
    /// Because the settings are explicit implementations, they can be read only through an
    /// interface reference, such as the one Instance returns, and not through a
    /// DroidBuildConfiguration variable.
    /// </summary>
    public sealed class DroidBuildConfiguration : IDroidBuildConfiguration
    {
        /// <summary>
        /// Null until Instance is first read; from then on it holds the object that later reads
        /// return.
        /// </summary>
        private static IDroidBuildConfiguration _instance;
        /// <summary>
        /// The ?? assignment creates the object on first access and stores it, so repeated reads
        /// yield the same reference.
        /// </summary>
        public static IDroidBuildConfiguration Instance => _instance ?? (_instance = new DroidBuildConfiguration());

        /// <summary>
        /// STAND_IN_SERVER="http://host:port[,socketPort]" points the proxy list, the public settings, the maintenance
        /// window and the log uploads at a stand-in server (stubs/Server prints the value); unset, the build's URLs stand.
        /// </summary>
        private static string[] StandInServer => Environment.GetEnvironmentVariable("STAND_IN_SERVER")?.Split(',');

        private static string Url(string buildUrl, string standInPath) => StandInServer == null ? buildUrl : StandInServer[0].TrimEnd('/') + standInPath;

        private static int SocketPort => StandInServer?.Length > 1 ? int.Parse(StandInServer[1]) : 443;

        bool Core.Tools.Application.Configuration.IShowDevelopmentFeatures.ShowTestTools => false;

        bool Core.Tools.Application.Configuration.IShowDevelopmentFeatures.ShowDevelopmentFeatures => false;

        string IBuildConfiguration.MarketUrl => "https://play.google.com/store/apps/details?id=com.brightmoor.ct";

        /// <summary>
        /// Shares SocketPort with CIdWebSocketPort, so one STAND_IN_SERVER value moves both ports
        /// together.
        /// </summary>
        int IBuildConfiguration.ServerWebSocketPort => SocketPort;

        int IBuildConfiguration.SocketConnectTimeoutInSeconds => 10;

        int IBuildConfiguration.SslStreamAuthenticateTimeoutInSeconds => 10;

        string IBuildConfiguration.MaintenanceUrl => Url("https://plist.platform.example/brightmoor-maintenance.json", "/maintenance.json");

        int? IBuildConfiguration.NewBpaProxyCount => null;

        string IBuildConfiguration.NewBpaProxyListUrl => Url("https://plist.platformcloud.example/cs/brightmoor/plist", "/plist");

        /// <summary>
        /// Empty rather than null, so consumers that check only for null will still see a value
        /// here. A stand-in server whose HTTP port is not the probe's 9444 maps its host to its probe URL here.
        /// </summary>
        string IBuildConfiguration.NewBpaConnectionsTestUrl => StandInServer == null || new Uri(StandInServer[0]).Port == 9444 ? "" : Url("", "/connections-test");

        string IBuildConfiguration.Version => "5.0.65534.54560";

        /// <summary>
        /// Repeats the first two parts of Version, so the two literals must be edited together.
        /// </summary>
        string IBuildConfiguration.TwoComponentVersion => "5.0";

        string IBuildConfiguration.RevisionNumber => "a59618d77508a10a1b1a2eb88a1ad18f013c184c";

        bool IBuildConfiguration.IsLocalBuild => false;

        string IBuildConfiguration.ProductName => "Brightmoor miriNex";

        string IBuildConfiguration.OriginalImmutableSimplifiedName => "brightmoor";

        string IBuildConfiguration.OriginalBrokerName => "Brightmoor";

        bool IBuildConfiguration.IsElronexBroker => false;

        /// <summary>
        /// Kept null because IsElronexBroker is false; the two should be changed together.
        /// </summary>
        IElronexBrokerInfo IBuildConfiguration.ElronexBrokerInfo => null;

        string IBuildConfiguration.MiriNexIdName => "miriNex ID";

        /// <summary>
        /// The redirected path keeps the trailing slash of the build URL, because Url trims only
        /// the server part.
        /// </summary>
        string IBuildConfiguration.CBraltarUrl => Url("https://cbraltar3.platform.example/hello/", "/hello/");

        string IBuildConfiguration.CBraltarTroubleshootingUrl => Url("https://cbraltar3.platform.example/troubleshooting/", "/troubleshooting/");

        int IBuildConfiguration.MemoryLogMaxMessages => 10_000;

        /// <summary>
        /// Not routed through Url, so STAND_IN_SERVER leaves this sign-in host, like the market and
        /// web app URLs, unchanged.
        /// </summary>
        string IBuildConfiguration.SSOUrl => "https://id-app.brightmoor.example";

        int IBuildConfiguration.CIdWebSocketPort => SocketPort;

        /// <summary>
        /// A new PartnerInfo with a fresh destinations array is built on every read, so two reads
        /// never return the same object.
        /// </summary>
        IPartnerInfo IBuildConfiguration.PartnerInfo => new PartnerInfo("https://open.platform.example", new[] { new RedirectDestination("miriNex Web", "https://app.brightmoor.example"), new RedirectDestination("miriNex for Windows", "https://brightmoor.platform.example/mirinex-brightmoor-setup.exe") });

        string IBuildConfiguration.ApplicationId => "<APPLICATION_ID>";

        string IBuildConfiguration.GATrackId => "<GA_TRACKING_ID>";

        string IBuildConfiguration.AppCenterSecretKey => "<APP_CENTER_SECRET>";

        string IBuildConfiguration.MiriNexWebUrl => "https://app.brightmoor.example";

        string IBuildConfiguration.DeeplinkHost => "app.brightmoor.example";

        string IBuildConfiguration.CustomLinkScheme => "brightmoor";

        TimeSpan IDroidBuildConfiguration.DefaultKeepAlivePeriod => TimeSpan.FromSeconds(15);

        TimeSpan IDroidBuildConfiguration.BackgroundActivityTimeout => TimeSpan.FromSeconds(60);

        bool IDroidBuildConfiguration.IsSilentStartEnabled => false;

        bool IBuildConfiguration.IsAreaChartSelectedByDefault => false;

        bool IBuildConfiguration.ShowPromptReview => true;

        int IBuildConfiguration.PromptReviewProfit => 30;

        bool IBuildConfiguration.IsKycScoringEnable => false;

        string IBuildConfiguration.BranchApiKey => "";

        bool IBuildConfiguration.IsApplicationVersionConsistencyCheckEnabled => true;

        string IBuildConfiguration.ShareTermsLink => "https://vendorsoft.example/eula/";

        bool IBuildConfiguration.AgreementNeedConfirm => true;

        bool IBuildConfiguration.MaintenanceModeEnabled => true;

        bool IBuildConfiguration.IsBbspEnabled => false;

        bool IBuildConfiguration.SendFacebookAnalytics => false;

        bool IBuildConfiguration.IsAbTestingEnabled => false;

        bool IBuildConfiguration.SendFirebaseAnalytics => false;

        bool IBuildConfiguration.SocialMediaIsDisplayed => false;

        EmbeddedDepositWithdrawalConfiguration IBuildConfiguration.EmbeddedDepositWithdrawalConfiguration => null;

        bool IBuildConfiguration.IgnoreTradingAccountAccessRightsForSymbolStatus => false;

        bool IBuildConfiguration.DisableSignOutButton => false;

        int IBuildConfiguration.MaxPositionsAndOrdersPerChart => 0;

        bool IBuildConfiguration.IsGoogleAuthEnabled => true;

        bool IBuildConfiguration.IsFacebookAuthEnabled => true;

        AttributionSystem? IBuildConfiguration.AttributionSystem => null;

        bool IBuildConfiguration.CustomSolsatoAuthScreen => false;

        /// <summary>
        /// Only relevant when CustomSolsatoAuthScreen is true, which it is not in this edition.
        /// </summary>
        string IDroidBuildConfiguration.CustomSolsatoAuthScreenThemeName => "";

        Core.BrokerConfiguration.CrossBrokerType IBuildConfiguration.CrossBrokerType => Core.BrokerConfiguration.CrossBrokerType.None;

        /// <summary>
        /// Redirected under a different file name than the build URL's, so a server named in
        /// STAND_IN_SERVER must answer /public_settings.json.
        /// </summary>
        string IBuildConfiguration.BrokerSettingsUrl => Url("https://plist.platform.example/public_settings_mobile_hub_live.json", "/public_settings.json");

        int IBuildConfiguration.BlotterItemsPerRequest => 5;

        int IBuildConfiguration.BlotterItemsLeftCountToLoadMore => 2;

        /// <summary>
        /// Live and demo account creation use the same browser behavior here.
        /// </summary>
        AccountCreationBrowserBehavior IBuildConfiguration.LiveAccountCreationBrowserBehavior => AccountCreationBrowserBehavior.ExternalBrowser;

        AccountCreationBrowserBehavior IBuildConfiguration.DemoAccountCreationBrowserBehavior => AccountCreationBrowserBehavior.ExternalBrowser;

        string IBuildConfiguration.WebViewSignInUrl => "";

        string IBuildConfiguration.WebViewSignInFinishUrlSubstring => "";

        bool IBuildConfiguration.IsWebViewSignInEnabled => false;

        bool IBuildConfiguration.ShowTutorial => false;

        /// <summary>
        /// Both tutorial timers keep their values even though ShowTutorial is false.
        /// </summary>
        int IBuildConfiguration.TutorialInitialTimer => 4;

        int IBuildConfiguration.TutorialCommonTimer => 30;

        bool IBuildConfiguration.IsSharedAccessEnabled => true;

        bool IBuildConfiguration.IsSharedWithMeAccountsAreVisible => true;

        bool IBuildConfiguration.IsBrokerOAuthEnabled => false;

        string IBuildConfiguration.OAuthSignInFinishUrlSubstring => "";

        /// <summary>
        /// Null rather than an empty array, unlike the empty strings around it, so readers must
        /// handle a missing value.
        /// </summary>
        string[] IBuildConfiguration.OAuthSignInInitialUrl => null;

        /// <summary>
        /// The timeout stays set even though IsBrokerOAuthEnabled is false.
        /// </summary>
        int IBuildConfiguration.BrokerOAuthTimeoutInSeconds => 60;

        bool IBuildConfiguration.IsAutomateEnabled => true;

        string IBuildConfiguration.AutomateBaseUrl => "https://app.brightmoor.example/algo-mobile/control-panel";

        /// <summary>
        /// Repeats the AutomateBaseUrl text plus a search path and query. The two are separate
        /// literals, so changing the base URL means editing both.
        /// </summary>
        string IBuildConfiguration.AutomateSearchUrl => "https://app.brightmoor.example/algo-mobile/control-panel/search?title=Algo";

        int IBuildConfiguration.InviteRequestsTimeout => 1;

        bool IBuildConfiguration.IsCryptoInWatchlistDisabled => false;

        bool IBuildConfiguration.ChatEnabled => false;

        bool IBuildConfiguration.ShowLeverageRequest => false;

        bool IBuildConfiguration.IsAmplitudeAnalyticsEnabled => false;

        string IBuildConfiguration.AmplitudeApiKey => "";

        string IBuildConfiguration.PrivacyPolicyLink => "https://www.vendorsoft.example/privacy-policy.mobile";

        bool IBuildConfiguration.IsContactDeveloperFeatureEnabled => false;

        bool IBuildConfiguration.IsChartWorkspacesEnabled => false;

        /// <summary>
        /// An Android-only flag, read through IDroidBuildConfiguration like DefaultKeepAlivePeriod
        /// and BackgroundActivityTimeout rather than through IBuildConfiguration.
        /// </summary>
        bool IDroidBuildConfiguration.ShowPrivacyPolicyOnStartScreens => false;
    }
}
