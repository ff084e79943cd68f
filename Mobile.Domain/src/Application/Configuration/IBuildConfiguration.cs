/*
 * Exposes per-build values only through getters and declares no change events, so consumers read
 * on demand and are never notified. It inherits the development-feature flag from
 * IShowDevelopmentFeatures. Values cover connection ports and timeouts, version strings, broker
 * identity, analytics keys, sign-in flows, blotter paging and feature switches.
 */
using System;
using Core.BrokerConfiguration;
using Mobile.Domain.Application.Configuration.Elronex;

namespace Mobile.Domain.Application.Configuration
{
    /// <summary>
    /// Settings fixed when the app is built: broker, features, links and timeouts.
    /// </summary>
    public interface IBuildConfiguration : Core.Tools.Application.Configuration.IShowDevelopmentFeatures
    {
        string MarketUrl { get; }
        /// <summary>
        /// The CId WebSocket port is a separate property, CIdWebSocketPort, from this server port.
        /// </summary>
        int ServerWebSocketPort { get; }
        int SocketConnectTimeoutInSeconds { get; }
        int SslStreamAuthenticateTimeoutInSeconds { get; }
        string MaintenanceUrl { get; }
        /// <summary>
        /// Nullable, so having no proxy count configured is distinct from a count of zero.
        /// </summary>
        int? NewBpaProxyCount { get; }
        string NewBpaProxyListUrl { get; }
        string NewBpaConnectionsTestUrl { get; }
        string Version { get; }
        string TwoComponentVersion { get; }
        string RevisionNumber { get; }
        bool IsLocalBuild { get; }
        string ProductName { get; }
        string OriginalImmutableSimplifiedName { get; }
        string OriginalBrokerName { get; }
        bool IsElronexBroker { get; }
        /// <summary>
        /// Typed as IElronexBrokerInfo, which nests account opening, deposit and profile details.
        /// </summary>
        IElronexBrokerInfo ElronexBrokerInfo { get; }
        string MiriNexIdName { get; }
        string CBraltarUrl { get; }
        string CBraltarTroubleshootingUrl { get; }
        int MemoryLogMaxMessages { get; }
        string SSOUrl { get; }
        int CIdWebSocketPort { get; }
        IPartnerInfo PartnerInfo { get; }
        string ApplicationId { get; }
        string GATrackId { get; }
        string AppCenterSecretKey { get; }
        string MiriNexWebUrl { get; }
        string DeeplinkHost { get; }
        string CustomLinkScheme { get; }
        bool IsAreaChartSelectedByDefault { get; }
        bool ShowPromptReview { get; }
        int PromptReviewProfit { get; }
        bool IsKycScoringEnable { get; }
        string BranchApiKey { get; }
        bool IsApplicationVersionConsistencyCheckEnabled { get; }
        string ShareTermsLink { get; }
        bool AgreementNeedConfirm { get; }
        bool MaintenanceModeEnabled { get; }
        bool IsBbspEnabled { get; }
        bool SendFacebookAnalytics { get; }
        bool IsAbTestingEnabled { get; }
        bool SendFirebaseAnalytics { get; }
        bool SocialMediaIsDisplayed { get; }
        EmbeddedDepositWithdrawalConfiguration EmbeddedDepositWithdrawalConfiguration { get; }
        bool IgnoreTradingAccountAccessRightsForSymbolStatus { get; }
        bool DisableSignOutButton { get; }
        int MaxPositionsAndOrdersPerChart { get; }
        bool IsGoogleAuthEnabled { get; }
        bool IsFacebookAuthEnabled { get; }
        /// <summary>
        /// Nullable, so a build may configure no attribution system at all.
        /// </summary>
        AttributionSystem? AttributionSystem { get; }
        bool CustomSolsatoAuthScreen { get; }
        Core.BrokerConfiguration.CrossBrokerType CrossBrokerType { get; }
        string BrokerSettingsUrl { get; }
        int BlotterItemsPerRequest { get; }
        int BlotterItemsLeftCountToLoadMore { get; }
        /// <summary>
        /// Live and demo account creation each get their own browser behavior value.
        /// </summary>
        AccountCreationBrowserBehavior LiveAccountCreationBrowserBehavior { get; }
        AccountCreationBrowserBehavior DemoAccountCreationBrowserBehavior { get; }
        /// <summary>
        /// WebView sign-in is described by a start URL, a finish-URL substring and an enable flag,
        /// as is OAuth below.
        /// </summary>
        string WebViewSignInUrl { get; }
        string WebViewSignInFinishUrlSubstring { get; }
        bool IsWebViewSignInEnabled { get; }
        bool ShowTutorial { get; }
        /// <summary>
        /// The tutorial timers and InviteRequestsTimeout name no unit, unlike the InSeconds
        /// timeouts.
        /// </summary>
        int TutorialInitialTimer { get; }
        int TutorialCommonTimer { get; }
        bool IsSharedAccessEnabled { get; }
        bool IsSharedWithMeAccountsAreVisible { get; }
        bool IsBrokerOAuthEnabled { get; }
        string OAuthSignInFinishUrlSubstring { get; }
        /// <summary>
        /// An array, so several initial OAuth URLs may be configured against one finish substring.
        /// </summary>
        string[] OAuthSignInInitialUrl { get; }
        int BrokerOAuthTimeoutInSeconds { get; }
        bool IsAutomateEnabled { get; }
        string AutomateBaseUrl { get; }
        string AutomateSearchUrl { get; }
        int InviteRequestsTimeout { get; }
        bool IsCryptoInWatchlistDisabled { get; }
        bool ChatEnabled { get; }
        bool ShowLeverageRequest { get; }
        bool IsAmplitudeAnalyticsEnabled { get; }
        string AmplitudeApiKey { get; }
        string PrivacyPolicyLink { get; }
        bool IsContactDeveloperFeatureEnabled { get; }
        bool IsChartWorkspacesEnabled { get; }
    }
}
