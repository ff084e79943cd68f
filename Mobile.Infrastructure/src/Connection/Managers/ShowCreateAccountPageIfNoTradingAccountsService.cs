/*
 * Decides whether a user with no linked trading accounts must be sent to account-creation UI, and
 * reports through IsReady whether the app may go on. The constructor subscribes to settings,
 * sign-out, account, foreground, navigation, sponsor and EULA events, and most of them call
 * RestartOperation. RestartOperation starts the operation object that runs
 * OpenRegistrationWebUrlIfNeededOperation. That operation waits for the account repository and
 * then takes either the broker OAuth branch or the sponsor-and-settings branch, depending on the
 * build configuration. IsReady is false while creation UI is open or the EULA is not ready, and
 * true once accounts exist or no creation UI is configured.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.AccountCreation;
using Core.GuiSettings.Model.PELLARO;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Managers;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Social;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.AgreementConfirm;
using Mobile.ViewModels.Browser.Internal;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Connection.Managers
{
    public sealed class ShowCreateAccountPageIfNoTradingAccountsService : ReadyStatusProviderBase, IShowCreateAccountPageIfNoTradingAccountsService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ShowCreateAccountPageIfNoTradingAccountsService));
        private readonly IGuiSettings<BrokerOAuthSettingsSection> _brokerOAuthSettings;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly ICreateFirstAccountInBrowserDialogService _createFirstAccountInBrowserDialogService;
        private readonly IEulaConfirmationService _eulaConfirmationService;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly IGuiSettings<PELLAROSettingsSection> _guiSettings;
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IOpenDemoAccountPageService _openDemoAccountPageService;
        private readonly IOpenLiveAccountPageService _openLiveAccountPageService;
        /// <summary>
        /// Wraps OpenRegistrationWebUrlIfNeededOperation; every re-evaluation goes through Start on
        /// this object.
        /// </summary>
        private readonly ISingularAsyncOperation _openRegistrationWebUrlIfNeededOperation;
        private readonly ISponsorInfoRepository _sponsorInfoRepository;
        private readonly ITopViewModelService _topViewModelService;

        public ShowCreateAccountPageIfNoTradingAccountsService(ILoginableLinkedAccountRepository loginableLinkedAccountRepository, IGuiSettings<PELLAROSettingsSection> guiSettings,
            IGuiSettings<BrokerOAuthSettingsSection> brokerOAuthSettings, IForegroundApplicationState foregroundApplicationState, ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ICreateFirstAccountInBrowserDialogService createFirstAccountInBrowserDialogService, ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IBuildConfiguration buildConfiguration, IOpenDemoAccountPageService openDemoAccountPageService, IOpenLiveAccountPageService openLiveAccountPageService,
            ITopViewModelService topViewModelService, IMainThreadDispatcher mainThreadDispatcher, ISponsorInfoRepository sponsorInfoRepository,
            IEulaConfirmationService eulaConfirmationService)
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _guiSettings = guiSettings;
            _brokerOAuthSettings = brokerOAuthSettings;
            _foregroundApplicationState = foregroundApplicationState;
            _createFirstAccountInBrowserDialogService = createFirstAccountInBrowserDialogService;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _buildConfiguration = buildConfiguration;
            _openDemoAccountPageService = openDemoAccountPageService;
            _openLiveAccountPageService = openLiveAccountPageService;
            _topViewModelService = topViewModelService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _sponsorInfoRepository = sponsorInfoRepository;
            _eulaConfirmationService = eulaConfirmationService;
            // Assigned before the constructor's final RestartOperation call, which calls Start on
            // this field.
            _openRegistrationWebUrlIfNeededOperation = singularAsyncOperationFactory.Create(nameof(OpenRegistrationWebUrlIfNeededOperation), OpenRegistrationWebUrlIfNeededOperation);

            // Each of these events re-runs the whole decision, so it always sees the latest
            // settings, sponsor info, EULA state and foreground state.
            _guiSettings.IsReadyChanged += RestartOperation;
            _brokerOAuthSettings.IsReadyChanged += RestartOperation;
            _cIdMainConnectionStatusProvider.SignedOut += OnSignedOut;
            _loginableLinkedAccountRepository.Accounts.Changed += OnAccountsChanged;
            _foregroundApplicationState.Activated += RestartOperation;
            // Navigation changes go through their own handler so they can be paused and resumed
            // separately from the other triggers.
            _topViewModelService.TypeOfNavigatableViewModelChanged += TypeOfNavigatableViewModelChanged;
            _sponsorInfoRepository.SponsorInfoChanged += RestartOperation;
            _sponsorInfoRepository.Ready += RestartOperation;
            _eulaConfirmationService.IsReadyChanged += RestartOperation;

            // Runs the first evaluation right away instead of waiting for an event.
            RestartOperation();
        }

        /// <summary>
        /// Detaches only the navigation trigger; the other events still restart the operation.
        /// Pairs with StartRespondingToNavigationEvents.
        /// </summary>
        public void StopRespondingToNavigationEvents()
        {
            _topViewModelService.TypeOfNavigatableViewModelChanged -= TypeOfNavigatableViewModelChanged;
        }

        public void StartRespondingToNavigationEvents()
        {
            _topViewModelService.TypeOfNavigatableViewModelChanged += TypeOfNavigatableViewModelChanged;
        }

        /// <summary>
        /// Hides the browser dialog on sign-out but leaves IsReady unchanged.
        /// </summary>
        private void OnSignedOut()
        {
            _createFirstAccountInBrowserDialogService.HideDialog();
        }

        /// <summary>
        /// Reacts to account list changes outside the operation: an empty list changes nothing, and
        /// a non-empty one closes the dialog. IsReady becomes true only if the EULA is ready;
        /// otherwise a later EULA IsReadyChanged restarts the operation.
        /// </summary>
        private void OnAccountsChanged()
        {
            if (_loginableLinkedAccountRepository.Accounts.Count == 0)
            {
                return;
            }

            _createFirstAccountInBrowserDialogService.HideDialog();

            if (_eulaConfirmationService.IsReady)
            {
                IsReady = true;
            }
        }

        /// <summary>
        /// Moves the restart onto the main thread through the dispatcher.
        /// </summary>
        private void TypeOfNavigatableViewModelChanged()
        {
            _mainThreadDispatcher.ExecuteAsync(RestartOperation);
        }

        /// <summary>
        /// The checks run in order: EULA first, then the top view model, then account readiness,
        /// then the configured creation method. Only after that is a page or dialog shown.
        /// </summary>
        private async Task OpenRegistrationWebUrlIfNeededOperation(IPublicCancellationToken cancellationToken)
        {
            _logger.Info("OpenRegistrationWebUrlIfNeededOperation");
            if (!_eulaConfirmationService.IsReady)
            {
                IsReady = false;
                return;
            }

            var typeOfNavigatableViewModel = _topViewModelService.TypeOfNavigatableViewModel;
            // The creation dialog view model is already on top, so nothing new is shown and the
            // service stays not ready.
            if (typeof(ICreateFirstAccountInBrowserDialogViewModel).IsAssignableFrom(typeOfNavigatableViewModel))
            {
                IsReady = false;
                return;
            }

            // A browser view on top returns without touching IsReady, so the value from the
            // previous run is kept.
            if (typeof(IBrowserViewModel).IsAssignableFrom(typeOfNavigatableViewModel))
            {
                return;
            }

            await _loginableLinkedAccountRepository.ReadyAsync(cancellationToken);

            // The broker OAuth branch is chosen only by the build flag. Otherwise sponsor info and
            // the PELLARO settings decide.
            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                await _brokerOAuthSettings.ReadyAsync(cancellationToken);

                var brokerOAuthSettings = _brokerOAuthSettings.Section;
                // Any method other than AccountCreationPage means no page is forced, so the app is
                // ready even with zero accounts.
                if (brokerOAuthSettings.FirstDemoAccountCreationMethod != AccountCreationMethod.AccountCreationPage)
                {
                    IsReady = true;
                    return;
                }

                var linkedTraderAccounts = _loginableLinkedAccountRepository.Accounts;
                if (linkedTraderAccounts.Any())
                {
                    IsReady = true;
                    return;
                }

                // Set to false before the page opens. It stays false until a later run finds
                // accounts or OnAccountsChanged sets it.
                IsReady = false;

                // Only Demo and Live open a page; any other value leaves IsReady false and shows
                // nothing.
                switch (brokerOAuthSettings.FirstAccountType)
                {
                    case EnvironmentType.Demo:
                        await _openDemoAccountPageService.ShowOpenDemoAccountPage();
                        break;
                    case EnvironmentType.Live:
                        _openLiveAccountPageService.ShowOpenLiveAccountPage();
                        break;
                }
            }
            else
            {
                // Waits for sponsor info first, because a referral link skips the settings check.
                await _sponsorInfoRepository.ReadyAsync(cancellationToken);
                // A broker referral link takes precedence over the PELLARO settings and always leads
                // to the browser dialog.
                if (_sponsorInfoRepository.SponsorInfo != null && _sponsorInfoRepository.SponsorInfo.BrokerReferralLink.HasChars())
                {
                    await ShowCreateFirstAccountInBrowser(cancellationToken);
                    return;
                }
                
                await _guiSettings.ReadyAsync(cancellationToken);

                var pellaroSettings = _guiSettings.Section;
                // Only the Webview method leads to the browser dialog; every other method marks
                // the service ready.
                if (pellaroSettings.FirstAccountCreationMethod != FirstAccountCreationMethod.Webview)
                {
                    IsReady = true;
                    return;
                }

                await ShowCreateFirstAccountInBrowser(cancellationToken);
            }
        }

        /// <summary>
        /// Checks accounts again because the referral-link path reaches here without an account
        /// check. With accounts present, it closes any open dialog and reports ready.
        /// </summary>
        private async Task ShowCreateFirstAccountInBrowser(IPublicCancellationToken cancellationToken)
        {
            if (_loginableLinkedAccountRepository.Accounts.Any())
            {
                _createFirstAccountInBrowserDialogService.HideDialog();
                IsReady = true;
                return;
            }
            
            // An OperationCanceledException from the dialog is swallowed, and IsReady stays false.
            try
            {
                // Set before awaiting the dialog, so readiness is false for as long as the dialog
                // is open.
                IsReady = false;

                var result = await _createFirstAccountInBrowserDialogService.ShowDialog();

                // Only a TypeAccount result on an uncanceled token restarts the check, which then
                // re-reads the accounts. Other results leave IsReady false.
                if (result == CreateFirstAccountInBrowserDialogResult.TypeAccount && !cancellationToken.IsCanceled)
                {
                    RestartOperation();
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void RestartOperation()
        {
            _openRegistrationWebUrlIfNeededOperation.Start();
        }
        
        /// <summary>
        /// Removes every subscription made in the constructor and disposes the operation object.
        /// </summary>
        public void Dispose()
        {
            _guiSettings.IsReadyChanged -= RestartOperation;
            _brokerOAuthSettings.IsReadyChanged -= RestartOperation;
            _loginableLinkedAccountRepository.Accounts.Changed -= OnAccountsChanged;
            _foregroundApplicationState.Activated -= RestartOperation;
            _cIdMainConnectionStatusProvider.SignedOut -= OnSignedOut;
            _topViewModelService.TypeOfNavigatableViewModelChanged -= TypeOfNavigatableViewModelChanged;
            _sponsorInfoRepository.SponsorInfoChanged -= RestartOperation;
            _sponsorInfoRepository.Ready -= RestartOperation;
            _eulaConfirmationService.IsReadyChanged -= RestartOperation;
            _openRegistrationWebUrlIfNeededOperation.Dispose();
        }
    }
}
