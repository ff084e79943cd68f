/*
 * Decides how the user is taken to demo account creation and reports whether that entry point is
 * allowed. When broker OAuth is enabled, it fetches an OAuth demo-account URL and opens it in the
 * OAuth browser, and shows dialogs for migration and other failures. Otherwise the demo settings
 * section chooses between pushing the in-app form page and opening a creation website. The website
 * opens, with an auth token and theme parameters added, in a sign-in web view, an in-app browser
 * or an external browser. The base wrapper receives both settings sources, and the properties
 * check their readiness before reading.
 */
using System;
using System.Threading.Tasks;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.AccountCreation;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.GuiSettings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using CreateDemoAccountSettingsSection = Core.GuiSettings.Model.AccountCreation.CreateDemoAccountSettingsSection;

namespace Mobile.ViewModels.CreateAccount.Demo
{
   public sealed class OpenDemoAccountPageService : ReadyStatusWrapper, IOpenDemoAccountPageService
   {
      private readonly IAddParametersToUrlServiceIfNeeded _addParametersToUrlServiceIfNeeded;
      private readonly IAnalyticService _analyticService;
      private readonly IAskUserForReloginService _askUserForReloginService;
      private readonly IOAuthBrowserService _oAuthBrowserService;
      private readonly IGuiSettings<BrokerOAuthSettingsSection> _brokerOAuthSettings;
      private readonly IBrowserService _browserService;
      private readonly IBuildConfiguration _buildConfiguration;
      private readonly ICIdOAuthUrlService _cIdUrlService;
      private readonly IGuiSettings<CreateDemoAccountSettingsSection> _createDemoAccountSettings;
      private readonly IDialogService _dialogService;
      private readonly INavigationService _navigationService;
      private readonly IRequestOneTimeAuthTokenService _requestOneTimeAuthTokenService;

      public OpenDemoAccountPageService(IBuildConfiguration buildConfiguration, IGuiSettings<CreateDemoAccountSettingsSection> createDemoAccountSettings,
         IBrowserService browserService, INavigationService navigationService, IRequestOneTimeAuthTokenService requestOneTimeAuthTokenService,
         IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded, ICIdOAuthUrlService cIdUrlService,
         IDialogService dialogService, IAnalyticService analyticService, IGuiSettings<BrokerOAuthSettingsSection> brokerOAuthSettings,
         IAskUserForReloginService askUserForReloginService, IOAuthBrowserService oAuthBrowserService) : base(createDemoAccountSettings, brokerOAuthSettings)
      {
         _buildConfiguration = buildConfiguration;
         _createDemoAccountSettings = createDemoAccountSettings;
         _browserService = browserService;
         _navigationService = navigationService;
         _requestOneTimeAuthTokenService = requestOneTimeAuthTokenService;
         _analyticService = analyticService;
         _brokerOAuthSettings = brokerOAuthSettings;
         _askUserForReloginService = askUserForReloginService;
         _oAuthBrowserService = oAuthBrowserService;
         _addParametersToUrlServiceIfNeeded = addParametersToUrlServiceIfNeeded;
         _cIdUrlService = cIdUrlService;
         _dialogService = dialogService;
      }

      public async Task ShowOpenDemoAccountPage()
      {
         // Broker OAuth takes precedence over the configured creation method.
         if (_buildConfiguration.IsBrokerOAuthEnabled)
         {
            await ShowBrokerOAuthWebView(PublicCancellationToken.None);
            return;
         }

         switch (_createDemoAccountSettings.Section.DemoAccountCreationMethod)
         {
            case AccountCreationMethod.InnerMobileForm:
               // Pushes the form page with no parameters and records an analytics event for the
               // opened window.
               _navigationService.Push(typeof(CreateDemoAccountViewModel), null);
               _analyticService.Track(new AccountWindowOpenedAnalyticEvent());
               break;
            case AccountCreationMethod.CopyTradeWebSite:
               var createAccountUrl = _createDemoAccountSettings.Section.CreateAccountUrl;
               // Without a configured URL nothing happens and no token is requested.
               if (createAccountUrl == null)
                  return;
               // The token service decides whether a token is needed. Its result goes into URL
               // building either way.
               var authToken = await _requestOneTimeAuthTokenService.RequestIfNeeded(PublicCancellationToken.None);
               createAccountUrl = _addParametersToUrlServiceIfNeeded.AddAuthTokenAndThemeParameters(createAccountUrl, authToken);

               // The sign-in web view is checked first, then the in-app browser. The external
               // browser is used for any browser behaviour other than InternalApp.
               if (_buildConfiguration.IsWebViewSignInEnabled)
               {
                  _browserService.OpenBrowser(createAccountUrl, MobileStrings.CreateAccount, _buildConfiguration.WebViewSignInFinishUrlSubstring);
                  break;
               }

               if (_buildConfiguration.DemoAccountCreationBrowserBehavior == AccountCreationBrowserBehavior.InternalApp)
               {
                  _browserService.OpenBrowser(createAccountUrl, MobileStrings.CreateAccount);
                  break;
               }

               await _browserService.OpenExternalBrowser(createAccountUrl);
               break;
            default:
               // A creation method not handled above throws.
               throw new ArgumentOutOfRangeException();
         }
      }

      public bool CreateAccountTabOpensWebPage
      {
         get
         {
            // Under broker OAuth the tab always leads to a web page.
            if (_buildConfiguration.IsBrokerOAuthEnabled)
               return true;

            // Reports false until the demo settings are ready.
            return _createDemoAccountSettings.IsReady && _createDemoAccountSettings.Section.DemoAccountCreationMethod == AccountCreationMethod.CopyTradeWebSite;
         }
      }

      public bool IsDemoAccountCreationAllowed
      {
         get
         {
            // Each mode has its own allow flag in its own settings section, and each reports false
            // while its section is not ready.
            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
               return _brokerOAuthSettings.IsReady && _brokerOAuthSettings.Section.AllowCreationOfAdditionalDemoAccountsInBrokerOAuth;
            }

            return _createDemoAccountSettings.IsReady && _createDemoAccountSettings.Section.AllowCreationOfAdditionalDemoAccounts;
         }
      }

      private async Task ShowBrokerOAuthWebView(IPublicCancellationToken token)
      {
         var result = await _cIdUrlService.GetOAuthCreateDemoAccountUrl(token);
         // On success the URL is asserted non-null and opened together with the OAuth finish-URL
         // substring.
         if (result.Succeed)
         {
            _oAuthBrowserService.OpenBrowser(result.Url.NotNull(), MobileStrings.CreateAccount, _buildConfiguration.OAuthSignInFinishUrlSubstring);
            return;
         }

         // An account-migration error leads to the re-login dialog instead of the generic error
         // message.
         if (result?.Error == GetOAuthUrlActionError.AccountMigrationRequired)
         {
            await _askUserForReloginService.ShowDialogAndLogOutIfNeededAsync(token);
            return;
         }

         // Any other failure shows the generic error message box.
         await _dialogService.ShowMessageBoxAsync(MobileStrings.Error, MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker,
            MobileStrings.OK, token);
      }
   }
}
