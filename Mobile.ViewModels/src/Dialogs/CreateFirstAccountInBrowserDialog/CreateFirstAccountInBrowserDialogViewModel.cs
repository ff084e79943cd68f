/*
 * Backs the create-first-account dialog. Its commands read a live or demo URL from the URL
 * provider and open it in the in-app or external browser, chosen by build configuration. Each
 * command completes ResultTask with the path taken and closes the dialog through navigation. The
 * logout command completes ResultTask and starts logout without waiting for it. Dispose cancels
 * ResultTask and disposes the three commands.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Connection.Managers;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.CreateAccount;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog
{
    /// <summary>
    /// Lets a user open a live or demo account in a browser, or log out through
    /// ChangeMiriNexIdCommand. ResultTask reports the path taken.
    /// </summary>
    [Export(typeof(ICreateFirstAccountInBrowserDialogViewModel), InstanceKind.PerDependency)]
    public class CreateFirstAccountInBrowserDialogViewModel : ViewModel, ICreateFirstAccountInBrowserDialogViewModel, IDisposable
    {
        private readonly IBrowserService _browserService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ILogoutService _logoutService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Completes at most once: the first TrySetResult from a command wins, and TrySetCanceled
        /// in Dispose only takes effect when no result was set.
        /// </summary>
        private readonly TaskCompletionSource<CreateFirstAccountInBrowserDialogResult> _resultCompletionSource;
        private readonly IShowCreateAccountPageIfNoTradingAccountsService _showCreateAccountPageIfNoTradingAccountsService;
        /// <summary>
        /// Static, so one logger is shared by all instances.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CreateFirstAccountInBrowserDialogViewModel));
        private readonly IUrlForFirstAccountProvider _urlForFirstAccountProvider;

        public CreateFirstAccountInBrowserDialogViewModel(IBrowserService browserService, IMobileRelayCommandFactory mobileRelayCommandFactory,
            ILogoutService logoutService, IUrlForFirstAccountProvider urlForFirstAccountProvider, IBuildConfiguration buildConfiguration, INavigationService navigationService, IShowCreateAccountPageIfNoTradingAccountsService showCreateAccountPageIfNoTradingAccountsService)
        {
            _browserService = browserService;
            _logoutService = logoutService;
            _urlForFirstAccountProvider = urlForFirstAccountProvider;
            _buildConfiguration = buildConfiguration;
            _navigationService = navigationService;
            _showCreateAccountPageIfNoTradingAccountsService = showCreateAccountPageIfNoTradingAccountsService;
            _resultCompletionSource = new TaskCompletionSource<CreateFirstAccountInBrowserDialogResult>();

            OpenLiveAccountCommand = mobileRelayCommandFactory.Create(OpenOpenLiveAccountInExternalBrowser);
            OpenDemoAccountCommand = mobileRelayCommandFactory.Create(OpenOpenDemoAccountInExternalBrowser);
            ChangeMiriNexIdCommand = mobileRelayCommandFactory.Create(ChangeMiriNexId);
        }

        public string AnalyticScreenId => "CreateFirstAccount";

        public IMobileCommand OpenLiveAccountCommand { get; }

        public IMobileCommand OpenDemoAccountCommand { get; }

        public IMobileCommand ChangeMiriNexIdCommand { get; }

        public Task<CreateFirstAccountInBrowserDialogResult> ResultTask => _resultCompletionSource.Task;

        public string Title => MobileStrings.ManageAccountsView_NewTradingAccount;

        public string Content => MobileStrings.ToUsemiriNexOpenTradingAccount;

        private void ChangeMiriNexId()
        {
            // The result is set before logout starts; IgnoreResult drops the logout task so the
            // command returns without awaiting it.
            _resultCompletionSource.TrySetResult(CreateFirstAccountInBrowserDialogResult.PellaroChanged);
            _logoutService.LogoutAsync().IgnoreResult();
        }

        private void OpenOpenLiveAccountInExternalBrowser()
        {
            string? url = _urlForFirstAccountProvider.CreateFirstLiveAccountUrl;
            // Only null is rejected; the dialog stays open and ResultTask stays pending, while an
            // empty string would be passed to the browser.
            if (url == null)
            {
                _logger.Warn("Url for first live account is null");
                return;
            }

            _logger.Info($"OpenOpenLiveAccountInExternalBrowser", url);
            if (_buildConfiguration.LiveAccountCreationBrowserBehavior == AccountCreationBrowserBehavior.OpenInternalBrowser)
            {
                // The create-account redirect on navigation is paused while this dialog closes and
                // the in-app browser opens. It is resumed once OpenBrowser returns. The result is
                // set before closing, which disposes this view model and would cancel it.
                _showCreateAccountPageIfNoTradingAccountsService.StopRespondingToNavigationEvents();
                _resultCompletionSource.TrySetResult(CreateFirstAccountInBrowserDialogResult.InternalBrowserOpened);
                _navigationService.TryDisposeAndClose(this);

                _logger.Info($"Closed dialog on Inner Page on Live account creation");
                // Called after the dialog has already been disposed and closed, so this view model
                // is no longer on the navigation stack.
                _browserService.OpenBrowser(url, MobileStrings.CreateAccount, null);

                _showCreateAccountPageIfNoTradingAccountsService.StartRespondingToNavigationEvents();
            }
            else
            {
                _logger.Info($"Closed dialog on Live account creation");
                // Here the browser opens first and the result is set afterwards, but still before
                // TryDisposeAndClose, so the UrlOpened result is not replaced by cancellation.
                _browserService.OpenExternalBrowser(url);

                _resultCompletionSource.TrySetResult(CreateFirstAccountInBrowserDialogResult.UrlOpened);
                _navigationService.TryDisposeAndClose(this);
            }
        }

        private void OpenOpenDemoAccountInExternalBrowser()
        {
            // Same null rule as the live path: a null demo URL leaves the dialog open and
            // ResultTask pending.
            string? url = _urlForFirstAccountProvider.CreateFirstDemoAccountUrl;
            if (url == null)
            {
                _logger.Warn("Url for first demo account is null");
                return;
            }

            // The demo path checks the live-account browser setting too, so demo and live always
            // open the same kind of browser.
            if (_buildConfiguration.LiveAccountCreationBrowserBehavior == AccountCreationBrowserBehavior.OpenInternalBrowser)
            {
                // Same pause, result, close, open, resume sequence as the live path.
                _showCreateAccountPageIfNoTradingAccountsService.StopRespondingToNavigationEvents();
                _resultCompletionSource.TrySetResult(CreateFirstAccountInBrowserDialogResult.InternalBrowserOpened);
                _navigationService.TryDisposeAndClose(this);

                _logger.Info($"Closed dialog on Inner Page on Demo account creation");
                _browserService.OpenBrowser(url, MobileStrings.CreateAccount, null);

                _showCreateAccountPageIfNoTradingAccountsService.StartRespondingToNavigationEvents();
            }
            else
            {
                _logger.Info($"Closed dialog on Demo account creation");
                // Unlike the live path, this branch logs no URL before opening.
                _browserService.OpenExternalBrowser(url);

                _resultCompletionSource.TrySetResult(CreateFirstAccountInBrowserDialogResult.UrlOpened);
                _navigationService.TryDisposeAndClose(this);
            }
        }

        public void Dispose()
        {
            // If a command already set a result, this does nothing and awaiters keep that result;
            // otherwise they see a canceled task.
            _resultCompletionSource.TrySetCanceled();
            ChangeMiriNexIdCommand.Dispose();
            OpenDemoAccountCommand.Dispose();
            OpenLiveAccountCommand.Dispose();
        }
    }
}
