/*
 * Shared base for authentication screens: it runs a sign-in request behind a full-screen loader,
 * then either builds the post-login navigation back stack or shows an error dialog picked by the
 * error's type. ExecuteRequestAsync sets IsBusy, shows a loader, awaits the request, stops the
 * loader and passes any non-null result to HandleLoginResult, which subclasses may extend.
 * ProgressItem is state shared by these steps. A switch into maintenance mode disposes and clears
 * it, and a cleared item makes HandleLoginResult drop the result. Dispose unsubscribes from
 * maintenance events and releases the language control and troubleshooting command.
 */
namespace Mobile.ViewModels.CId
{
    using Controls.SelectLanguageControl;
    using Core.Container;
    using Core.Tools.Application.Instrumentation.Log;
    using Core.Tools.Cancellation;
    using Core.Tools.Extensions;
    using Domain.Application.Configuration;
    using Domain.CId;
    using Domain.CId.Authentication;
    using Domain.Connection;
    using Domain.Extensions;
    using Domain.Invite;
    using Domain.MaintenanceMode;
    using LocalizedStrings;
    using Services.Dialogs;
    using Services.Navigation;
    using Services.Progress;
    using System;
    using System.Threading.Tasks;
    using TestTools.TroubleshootingClickCommand;
    using Validation;

    /// <summary>
    /// Subclasses must supply AnalyticScreenId. They may override OnIsBusyChanged,
    /// HandleLoginResult and OnCIdAuthenticationFailed. Validation is configured to run on each
    /// property change.
    /// </summary>
    public abstract class AuthenticationViewModelBase : ViewModelWithValidation, IAuthenticationViewModelBase
    {
        /// <summary>
        /// Static and named after this base class, so every subclass logs under the same name here,
        /// unlike the per-type logger in CIdAuthenticationViewModelBase.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AuthenticationViewModelBase));
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IMaintenanceModeInfoService _maintenanceModeInfoService;
        private readonly IShowPartnerTabOnAttributionStatusProvider _showPartnerTabOnAttributionStatusProvider;
        private readonly IStartupBackStackConfigurationFactory _startupBackStackConfigurationFactory;
        private readonly IStartupLinkProvider _startupLinkProvider;
        protected readonly IDialogService DialogService;
        protected readonly IFullScreenProgressService FullScreenProgressService;
        private bool _isBusy;

        /// <summary>
        /// Loader of the request in progress. A non-null value is also what lets HandleLoginResult
        /// act on a result. TryStopProgress clears it, and the social login methods in subclasses
        /// assign it directly.
        /// </summary>
        protected IProgressItem ProgressItem;

        protected AuthenticationViewModelBase(
            IAbstractValidator validator,
            IFullScreenProgressService fullScreenProgressService,
            IDialogService dialogService,
            IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
            INavigationService navigationService,
            IMaintenanceModeInfoService maintenanceModeInfoService,
            IFactory<ISelectLanguageControlViewModel> selectLanguageControlViewModelFactory,
            IStartupBackStackConfigurationFactory startupBackStackConfigurationFactory,
            IStartupLinkProvider startupLinkProvider,
            IValidationAdapterFactory validationAdapterFactory,
            IBuildConfiguration buildConfiguration,
            IShowPartnerTabOnAttributionStatusProvider showPartnerTabOnAttributionStatusProvider)
            : base(validator, validationAdapterFactory, ValidationMode.OnPropertyChanged)
        {
            NavigationService = navigationService;
            _maintenanceModeInfoService = maintenanceModeInfoService;
            _startupBackStackConfigurationFactory = startupBackStackConfigurationFactory;
            _startupLinkProvider = startupLinkProvider;
            _buildConfiguration = buildConfiguration;
            _showPartnerTabOnAttributionStatusProvider = showPartnerTabOnAttributionStatusProvider;

            FullScreenProgressService = fullScreenProgressService;
            DialogService = dialogService;
            SelectLanguageControlViewModel = selectLanguageControlViewModelFactory.Create();
            TroubleshootingClickCommand = troubleshootingClickCommandFactory.Create();

            // Removed again in Dispose, so a disposed instance no longer reacts to maintenance
            // changes.
            _maintenanceModeInfoService.MaintenanceModeChanged += OnMaintenanceModeChanged;
        }

        public ISelectLanguageControlViewModel SelectLanguageControlViewModel { get; }

        protected INavigationService NavigationService { get; }

        protected bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                // The equality guard makes OnIsBusyChanged fire only on a real change: setting
                // true twice in a row raises it once.
                if (_isBusy == value)
                {
                    return;
                }

                _isBusy = value;
                OnIsBusyChanged();
            }
        }

        public abstract string AnalyticScreenId { get; }

        public ITroubleshootingClickCommand TroubleshootingClickCommand { get; }

        /// <summary>
        /// We don't use title at this page. However, we need to use page with title. Thats truth.
        /// </summary>
        public string Title => string.Empty;

        /// <summary>
        /// Only the switch into maintenance mode acts: the loader is disposed and the reference
        /// cleared, so a request still in flight has its result ignored by HandleLoginResult's null
        /// check. Leaving maintenance mode does nothing here.
        /// </summary>
        private void OnMaintenanceModeChanged(MaintenanceMode maintenanceMode)
        {
            if (maintenanceMode.IsMaintenanceMode)
            {
                TryStopProgress();
            }
        }

        protected virtual void OnIsBusyChanged()
        {
        }

        /// <summary>
        /// The caller may pass its own progress item; otherwise a full-screen loader is created and
        /// stored in ProgressItem for HandleLoginResult to check.
        /// </summary>
        protected async Task ExecuteRequestAsync<T>(Func<Task<T>> requestFactory, IProgressItem progressItem = null) where T : CIdAuthenticationResult
        {
            IsBusy = true;

            ProgressItem = progressItem ?? FullScreenProgressService.DisplayLoader();

            // The null check below lets a null result from this await end the call with no
            // navigation and no dialog.
            var loginResult = await requestFactory().HandleCancellation();
            // Stop keeps the reference, so ProgressItem stays non-null and HandleLoginResult
            // proceeds unless maintenance mode cleared it during the await.
            ProgressItem?.Stop();

            // IsBusy drops back to false before the result is handled, so busy-guarded commands
            // are enabled again while navigation or a dialog is still running.
            IsBusy = false;

            if (loginResult != null)
            {
                await HandleLoginResult(loginResult);
            }
        }

        protected virtual async Task HandleLoginResult(CIdAuthenticationResult result)
        {
            // A null ProgressItem, as left by the maintenance-mode handler, means the result is
            // dropped without navigation or an error dialog.
            if (ProgressItem == null)
            {
                return;
            }

            if (result.Succeed)
            {
                // Only results that expose IIsNewlyCreatedProvider and report a newly created
                // account mark the partner tab to be shown.
                if (result is IIsNewlyCreatedProvider isNewlyCreated && isNewlyCreated.IsNewlyCreated)
                {
                    _showPartnerTabOnAttributionStatusProvider.SetNeedToShow();
                }

                // The link is read and then reset, so a startup link drives navigation for the
                // first successful login only. Later logins pass the reset value.
                var link = _startupLinkProvider.Link;
                _logger.Info($"CTXM-10393. Get link {link}");
                _startupLinkProvider.ResetLink();

                // The back stack is built from the startup link. If it yields no pages, the
                // initial back stack is used instead.
                IBackStackConfiguration backStackConfiguration = await _startupBackStackConfigurationFactory.CreateAsync(link, PublicCancellationToken.None);

                if (backStackConfiguration.BackStack.IsEmpty())
                {
                    _logger.Info("BackStack is empty, create initial backstack");
                    backStackConfiguration = _startupBackStackConfigurationFactory.CreateInitialBackStack();
                }

                NavigationService.SetBackStack(backStackConfiguration);
            }
            else if (!(result.Error is VersionMismatchError))
            {
                // A VersionMismatchError fails silently here; every other failure goes to
                // ShowLoginError.
                await ShowLoginError(result);
            }
        }

        private Task ShowErrorMessageBoxAsync(Error error)
        {
            return DialogService.ShowMessageBoxAsync(MobileStrings.Error, error.Description, MobileStrings.OK, PublicCancellationToken.None);
        }

        private Task ShowLoginError(CIdAuthenticationResult authenticationResult)
        {
            // Logs the error code and description, writing "<NULL>" for any missing part.
            _logger.Info($"ShowLoginError. Error code: {authenticationResult.Error?.ErrorCode.ToStringOrNullValue("<NULL>")} Description: {authenticationResult.Error?.Description.ToStringOrNullValue("<NULL>")}");

            // Cases match on the runtime type of the error, top to bottom. Any type not listed
            // falls to the generic dialog, which shows the error's own Description.
            switch (authenticationResult.Error)
            {
                case CIdAuthenticationOAuthNewClientError _:
                    return DialogService.ShowMessageBoxAsync(MobileStrings.Info, string.Format(MobileStrings.SetYourEmailText, MobileStrings.HubAuthentication_miriNex_ID), MobileStrings.OK, PublicCancellationToken.None);
                case CIdAuthenticationEmailBlacklistedError _:
                    return DialogService.ShowMessageBoxAsync(MobileStrings.AuthorizationError, string.Format(MobileStrings.HiddenEmailNotAllowedText, _buildConfiguration.ProductName), MobileStrings.OK, PublicCancellationToken.None);
                case CIdAuthenticationFailedError failedError:
                    // Routed through a virtual hook. By default it shows the generic error box;
                    // CIdAuthenticationViewModelBase replaces it with a reset-password dialog.
                    return OnCIdAuthenticationFailed(failedError);
                case CIdAuthenticationUnknownError _:
                    return DialogService.ShowMessageBoxAsync(MobileStrings.TechnicalError, MobileStrings.TechnicalErrorCode4Description, MobileStrings.OK, PublicCancellationToken.None);
                default:
                    return ShowErrorMessageBoxAsync(authenticationResult.Error);
            }
        }

        protected virtual Task OnCIdAuthenticationFailed(CIdAuthenticationFailedError error)
        {
            return ShowErrorMessageBoxAsync(error);
        }

        /// <summary>
        /// Dispose rather than Stop ends the loader for good. Clearing the field both marks pending
        /// results to be ignored and makes a second call do nothing.
        /// </summary>
        private void TryStopProgress()
        {
            ProgressItem?.Dispose();
            ProgressItem = null;
        }

        public override void Dispose()
        {
            // Unsubscribes first, so the maintenance handler cannot run while the progress item
            // and children are being torn down.
            _maintenanceModeInfoService.MaintenanceModeChanged -= OnMaintenanceModeChanged;
            TryStopProgress();
            ((IDisposable)TroubleshootingClickCommand).Dispose();
            SelectLanguageControlViewModel.Dispose();

            base.Dispose();
        }
    }
}
