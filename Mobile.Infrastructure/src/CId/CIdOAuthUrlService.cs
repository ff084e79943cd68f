/*
 * Builds broker web-page URLs for account creation, credential changes, account deletion, deposits
 * and withdrawals, each carrying a freshly requested one-time token. The public Get methods pick a
 * page type and say whether the trader login is attached. CreateBrokerOAuthUrl waits for the
 * broker settings section, maps the type to a configured base URL and hands it to GetOAuthUrl,
 * which routes to the trader or non-trader builder. Both builders first request a token through
 * SendOneTimeTokenForActionRequest, then append query parameters, plus partnerId when the partner
 * id has characters. Failures come back as GetOAuthUrlActionResult errors; an unknown page type
 * throws instead.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Application.Themes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.User;
using Mobile.Domain.ValueSources;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Infrastructure.Server.Connection.CId.Authentication;
using Mobile.Infrastructure.Server.Repositories.Social.InviteLinks;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using OAuthAdditionalConfigurationSection = Core.GuiSettings.Model.BrokerOAuthSettingsSection;

namespace Mobile.Infrastructure.CId
{
    /// <summary>
    /// Exported as one shared instance for ICIdOAuthUrlService; the base ReadyStatusWrapper
    /// receives the communicator, the settings section, the trader account provider and the partner
    /// id loader.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICIdOAuthUrlService))]
    public sealed class CIdOAuthUrlService : ReadyStatusWrapper, ICIdOAuthUrlService
    {
        /// <summary>
        /// Selects which configured page URL CreateBrokerOAuthUrl reads; each member maps to
        /// exactly one property of the settings section.
        /// </summary>
        private enum OAuthUrlType
        {
            CreateLiveAccount,
            CreateDemoAccount,
            ManageCredentials,
            DeleteAccount,

            /// <summary>
            /// Deposit and withdrawal types are the ones the public methods pair with isTraderLogin
            /// true, so only their URLs carry the account parameter.
            /// </summary>
            DepositLiveAccount,
            DepositDemoAccount,

            WithdrawalLiveAccount,
            WithdrawalDemoAccount
        }

        private readonly IAddParametersToUrlServiceIfNeeded _addParametersToUrlServiceIfNeeded;
        private readonly IGuiSettings<OAuthAdditionalConfigurationSection> _brokerOAuthSettingsSection;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly ICIdLoginPersistenceManager _cIdLoginPersistenceManager;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        /// <summary>
        /// Read on every URL build; a value with no characters leaves partnerId out of the URL.
        /// </summary>
        private readonly IPartnerIdValueSource _partnerIdValueSource;
        private readonly IPlatformKindProvider _platformKindProvider;
        private readonly IThemeProvider _themeProvider;

        /// <summary>
        /// Stores the dependencies the builders use; the communicator, settings section and trader
        /// account provider are also handed to the base class.
        /// </summary>
        public CIdOAuthUrlService(IGuiSettings<OAuthAdditionalConfigurationSection> brokerOAuthSettingsSection,
                                  IBuildConfiguration buildConfiguration,
                                  IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded,
                                  ICIdLoggedInUserService cIdLoggedInUserService,
                                  IThemeProvider themeProvider,
                                  IPlatformKindProvider platformKindProvider,
                                  ICurrentTraderAccountProvider currentTraderAccountProvider,
                                  ICIdCommunicator cIdCommunicator,
                                  ICIdCurrentProxyInfoProvider icIdCurrentProxyInfoProvider,
                                  ICIdLoginPersistenceManager cIdLoginPersistenceManager,
                                  IPartnerIdValueSource partnerIdValueSource,
                                  IPartnerIdLoader partnerIdLoader)
            : base(cIdCommunicator,
                   brokerOAuthSettingsSection,
                   currentTraderAccountProvider,
                   partnerIdLoader)
        {
            ThreadAssert.IsMain();

            _brokerOAuthSettingsSection = brokerOAuthSettingsSection;
            _buildConfiguration = buildConfiguration;
            _addParametersToUrlServiceIfNeeded = addParametersToUrlServiceIfNeeded;
            _cIdLoggedInUserService = cIdLoggedInUserService;
            _themeProvider = themeProvider;
            _platformKindProvider = platformKindProvider;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _cIdCommunicator = cIdCommunicator;
            _cIdLoginPersistenceManager = cIdLoginPersistenceManager;
            _partnerIdValueSource = partnerIdValueSource;
        }

        /// <summary>
        /// Account creation, credential and deletion pages pass isTraderLogin false, so no account
        /// parameter is added and the trader account provider is not awaited.
        /// </summary>
        public Task<GetOAuthUrlActionResult> GetOAuthCreateLiveAccountUrl(IPublicCancellationToken token)
        {
            return CreateBrokerOAuthUrl(OAuthUrlType.CreateLiveAccount, false, token);
        }

        public Task<GetOAuthUrlActionResult> GetOAuthCreateDemoAccountUrl(IPublicCancellationToken token)
        {
            return CreateBrokerOAuthUrl(OAuthUrlType.CreateDemoAccount, false, token);
        }

        public Task<GetOAuthUrlActionResult> GetOAuthManageCredentialsUrl(IPublicCancellationToken token)
        {
            return CreateBrokerOAuthUrl(OAuthUrlType.ManageCredentials, false, token);
        }

        public Task<GetOAuthUrlActionResult> GetOAuthDeleteAccountUrl(IPublicCancellationToken token)
        {
            return CreateBrokerOAuthUrl(OAuthUrlType.DeleteAccount, false, token);
        }

        /// <summary>
        /// Deposit and withdrawal pages pass isTraderLogin true, which adds the current trader
        /// login as the account parameter.
        /// </summary>
        public Task<GetOAuthUrlActionResult> GetOAuthLiveDepositUrl(IPublicCancellationToken token)
        {
            return CreateBrokerOAuthUrl(OAuthUrlType.DepositLiveAccount, true, token);
        }

        public Task<GetOAuthUrlActionResult> GetOAuthDemoDepositUrl(IPublicCancellationToken token)
        {
            return CreateBrokerOAuthUrl(OAuthUrlType.DepositDemoAccount, true, token);
        }

        public Task<GetOAuthUrlActionResult> GetOAuthDemoWithdrawalUrl(IPublicCancellationToken token)
        {
            return CreateBrokerOAuthUrl(OAuthUrlType.WithdrawalDemoAccount, true, token);
        }

        public Task<GetOAuthUrlActionResult> GetOAuthLiveWithdrawalUrl(IPublicCancellationToken token)
        {
            return CreateBrokerOAuthUrl(OAuthUrlType.WithdrawalLiveAccount, true, token);
        }

        /// <summary>
        /// Public entry that also accepts a caller-supplied base URL. A null or empty base URL
        /// returns UrlIsEmpty before any token request, so no request reaches the server in that
        /// case.
        /// </summary>
        public async Task<GetOAuthUrlActionResult> GetOAuthUrl(string? baseUrl,
                                                               bool isTraderLogin,
                                                               IPublicCancellationToken cancellationToken)
        {
            if (baseUrl.IsNullOrEmpty())
                return new GetOAuthUrlActionResult(GetOAuthUrlActionError.UrlIsEmpty);

            GetOAuthUrlActionResult result;

            // The two branches differ only in whether the trader account provider is awaited and
            // whether the account parameter is added.
            if (isTraderLogin)
            {
                result = await GetOAuthUrlForTraderLogin(baseUrl!, cancellationToken);
            }
            else
            {
                result = await GetOAuthUrlForNonTraderLogin(baseUrl!, cancellationToken);
            }

            return result;
        }

        /// <summary>
        /// Awaits the settings section before reading Section, so the page URL comes from loaded
        /// settings. A page with no configured URL yields null or empty, which GetOAuthUrl reports
        /// as UrlIsEmpty.
        /// </summary>
        private async Task<GetOAuthUrlActionResult> CreateBrokerOAuthUrl(OAuthUrlType oAuthUrlType,
                                                                         bool isTraderLogin,
                                                                         IPublicCancellationToken cancellationToken)
        {
            await _brokerOAuthSettingsSection.ReadyAsync(cancellationToken);

            // A value outside the declared members, such as an integer cast to OAuthUrlType,
            // throws ArgumentOutOfRangeException rather than returning an error result.
            string? baseUrl = oAuthUrlType switch
            {
                OAuthUrlType.CreateLiveAccount => _brokerOAuthSettingsSection.Section.LiveAccountCreationPageUrl,
                OAuthUrlType.CreateDemoAccount => _brokerOAuthSettingsSection.Section.DemoAccountCreationPageUrl,
                OAuthUrlType.ManageCredentials => _brokerOAuthSettingsSection.Section.CredentialsChangingPageUrl,
                OAuthUrlType.DeleteAccount => _brokerOAuthSettingsSection.Section.AccountDeletionPageUrl,
                OAuthUrlType.DepositLiveAccount => _brokerOAuthSettingsSection.Section.LiveAccountsDepositPageUrl,
                OAuthUrlType.DepositDemoAccount => _brokerOAuthSettingsSection.Section.DemoAccountsDepositPageUrl,
                OAuthUrlType.WithdrawalLiveAccount => _brokerOAuthSettingsSection.Section
                                                                                 .LiveAccountsWithdrawalPageUrl,
                OAuthUrlType.WithdrawalDemoAccount => _brokerOAuthSettingsSection.Section
                                                                                 .DemoAccountsWithdrawalPageUrl,
                _ => throw new ArgumentOutOfRangeException(nameof(oAuthUrlType), oAuthUrlType, "unknown OAuthUrlType")
            };

            GetOAuthUrlActionResult result = await GetOAuthUrl(baseUrl, isTraderLogin, cancellationToken);

            return result;
        }

        /// <summary>
        /// Waits for the trader account provider before reading CurrentTraderAccount; with no
        /// current account the login is null.
        /// </summary>
        private async Task<GetOAuthUrlActionResult> GetOAuthUrlForTraderLogin(string baseUrl,
                                                                              IPublicCancellationToken cancellationToken)
        {
            await _currentTraderAccountProvider.ReadyAsync(cancellationToken);
            ICIdTraderAccount? currentTraderAccount = _currentTraderAccountProvider.CurrentTraderAccount;
            // With no account this is a null long?, and traderLogin.ToString() then gives an empty
            // string for the account pair; a login of 12345 gives the pair ("account", "12345").
            long? traderLogin = currentTraderAccount?.TraderLogin;

            // The token is requested only after the account is read; on failure the token
            // request's error is returned as is and no URL is built.
            OneTimeTokenForActionRequestResult tokenRequestResult = await SendOneTimeTokenForActionRequest(cancellationToken);

            if (!tokenRequestResult.Succeed)
                return new GetOAuthUrlActionResult(tokenRequestResult.Error);

            // Adds lang, theme, account, source and token in that order. lang is null when no user
            // is logged in, and AddParameters decides how null or empty values are treated.
            string? urlWithAdditionalParameters =
                _addParametersToUrlServiceIfNeeded.AddParameters(baseUrl,
                                                                 ("lang", _cIdLoggedInUserService.LoggedInUser?.PreferredLanguage),
                                                                 ("theme",
                                                                  _themeProvider.MainThreadTheme.ToAnalyticString()),
                                                                 ("account", traderLogin.ToString()),
                                                                 ("source",
                                                                  _platformKindProvider.GetStringForGetRequest()),
                                                                 ("token", tokenRequestResult.OneTimeToken));

            // partnerId goes in through a second AddParameters call on the already extended URL,
            // and only when the partner id value has characters.
            if (_partnerIdValueSource.Value.HasChars())
            {
                urlWithAdditionalParameters = _addParametersToUrlServiceIfNeeded.AddParameters(urlWithAdditionalParameters,
                    ("partnerId", _partnerIdValueSource.Value));
            }

            return new GetOAuthUrlActionResult(urlWithAdditionalParameters.NotNull());
        }

        /// <summary>
        /// Same steps as the trader builder, but it neither waits for the trader account provider
        /// nor adds the account parameter.
        /// </summary>
        private async Task<GetOAuthUrlActionResult> GetOAuthUrlForNonTraderLogin(string baseUrl,
                                                                                 IPublicCancellationToken cancellationToken)
        {
            OneTimeTokenForActionRequestResult tokenRequestResult = await SendOneTimeTokenForActionRequest(cancellationToken);

            if (!tokenRequestResult.Succeed)
                return new GetOAuthUrlActionResult(tokenRequestResult.Error);

            string? urlWithAdditionalParameters =
                _addParametersToUrlServiceIfNeeded.AddParameters(baseUrl,
                                                                 ("lang", _cIdLoggedInUserService.LoggedInUser?.PreferredLanguage),
                                                                 ("theme",
                                                                  _themeProvider.MainThreadTheme
                                                                                .ToAnalyticString()),
                                                                 ("source",
                                                                  _platformKindProvider.GetStringForGetRequest()),
                                                                 ("token", tokenRequestResult.OneTimeToken));

            if (_partnerIdValueSource.Value.HasChars())
            {
                urlWithAdditionalParameters = _addParametersToUrlServiceIfNeeded.AddParameters(urlWithAdditionalParameters,
                    ("partnerId", _partnerIdValueSource.Value));
            }

            return new GetOAuthUrlActionResult(urlWithAdditionalParameters.NotNull());
        }

        /// <summary>
        /// Broker name comes from the current trader account. It falls back to the build
        /// configuration's simplified name when there is no account or the account's broker name is
        /// null.
        /// </summary>
        private async Task<OneTimeTokenForActionRequestResult> SendOneTimeTokenForActionRequest(IPublicCancellationToken cancellationToken)
        {
            var oneTimeTokenForActionReq = new ProtoCIDBrokerOneTimeTokenForActionReq
            {
                BrokerName = _currentTraderAccountProvider.CurrentTraderAccount?.BrokerName ?? _buildConfiguration.OriginalImmutableSimplifiedName
            };

            // A stored in-app token is attached when present; whether one was found also decides
            // which error a failed request reports.
            bool hasInAppToken = _cIdLoginPersistenceManager.TryGetInAppToken(out string? inAppToken);

            if (hasInAppToken)
            {
                oneTimeTokenForActionReq.InappToken = inAppToken;
            }

            // The communicator is awaited ready with the same cancellation token before the
            // request is sent.
            await _cIdCommunicator.ReadyAsync(cancellationToken);
            var requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoCIDBrokerOneTimeTokenForActionRes>(
                                                          oneTimeTokenForActionReq,
                                                          cancellationToken);

            // A failed request reports CouldNotCreateInAppProVerificationLinkWhenUserHasToken when
            // an in-app token was sent, otherwise CIdConnecitonFailed; both carry an empty token.
            if (!requestResult.Succeed)
                return hasInAppToken
                    ? new OneTimeTokenForActionRequestResult(false,
                                                             string.Empty,
                                                             GetOAuthUrlActionError.CouldNotCreateInAppProVerificationLinkWhenUserHasToken)
                    : new OneTimeTokenForActionRequestResult(false, string.Empty, GetOAuthUrlActionError.CIdConnecitonFailed);

            // On success the response's OneTimeToken is returned with NoError; the builders add
            // this value as the token parameter.
            string oneTimeToken = requestResult.Response.NotNull().OneTimeToken;
            return new OneTimeTokenForActionRequestResult(true, oneTimeToken, GetOAuthUrlActionError.NoError);
        }


        /// <summary>
        /// Result of the token request; when Succeed is false, Error is what the builders wrap into
        /// GetOAuthUrlActionResult.
        /// </summary>
        private record OneTimeTokenForActionRequestResult(bool Succeed, string? OneTimeToken, GetOAuthUrlActionError Error);
    }
}
