/*
 * Chooses and shows the login or sign-up screen by setting the navigation back stack to the view
 * model type from ILoginScreenTypesProvider. The startup path runs only when no auth token is
 * stored, and it resets the desired account before picking a screen. Public sign-up always
 * navigates, while the startup sign-up leaves a login screen already on top in place.
 * LoginScreenIsShown fires after each login navigation but never after sign-up.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId;
using Mobile.Infrastructure.Server.Account;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.Services.Navigation;
using System;

namespace Mobile.Infrastructure.Connection
{
    [Export(InstanceKind.SingleInstance, As = typeof(ILoginScreenService))]
    public class LoginScreenService : ILoginScreenService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(LoginScreenService));

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdAuthenticationViewModelMementoService _cIdAuthenticationViewModelMementoService;
        private readonly ICIdLoginPersistenceManager _cIdLoginPersistenceManager;
        private readonly IDesiredAccountStorage _desiredAccountStorage;
        private readonly ILoginScreenTypesProvider _loginScreenTypesProvider;
        private readonly INavigationService _navigationService;
        private readonly ITopViewModelService _topViewModelService;

        public LoginScreenService(ITopViewModelService topViewModelService, IBuildConfiguration buildConfiguration,
            INavigationService navigationService, ICIdAuthenticationViewModelMementoService cIdAuthenticationViewModelMementoService,
            ICIdLoginPersistenceManager cIdLoginPersistenceManager, ILoginScreenTypesProvider loginScreenTypesProvider, IDesiredAccountStorage desiredAccountStorage)
        {
            _topViewModelService = topViewModelService;
            _buildConfiguration = buildConfiguration;
            _navigationService = navigationService;
            _cIdAuthenticationViewModelMementoService = cIdAuthenticationViewModelMementoService;
            _cIdLoginPersistenceManager = cIdLoginPersistenceManager;
            _loginScreenTypesProvider = loginScreenTypesProvider;
            _desiredAccountStorage = desiredAccountStorage;
        }

        public void ShowLogInScreen()
        {
            _logger.Info(nameof(ShowLogInScreen));
            // The flag only matters for the Solsato type, where true opens its login view.
            NavigateTo(_loginScreenTypesProvider.LoginViewModelType, true);
            // Raised after navigation, so handlers run with the login screen already set.
            LoginScreenIsShown.Raise();
        }

        public void ShowSignUpScreen()
        {
            // Forcing skips the check that would keep an existing login screen on top.
            ShowSignUpScreen(force: true);
        }

        /// <summary>
        /// Re-evaluated on each read: true whenever no auth token is stored, and the token value
        /// itself is discarded.
        /// </summary>
        public bool WillShowStartupScreen => !_cIdLoginPersistenceManager.TryGetAuthToken(out string _);

        public event System.Action LoginScreenIsShown;

        public bool TryShowStartupScreen()
        {
            // With a stored token no screen is shown and nothing is reset; the caller learns that
            // from false.
            if (WillShowStartupScreen == false)
            {
                return false;
            }
            _logger.Info(nameof(TryShowStartupScreen));
            _desiredAccountStorage.Reset();
            // Elronex builds, and users who have logged in before, get the login screen. Everyone
            // else gets sign-up, which does not replace a login screen that is already on top.
            if (_buildConfiguration.IsElronexBroker || _cIdAuthenticationViewModelMementoService.WasLoggedIn)
            {
                ShowLogInScreen();
            }
            else
            {
                ShowSignUpScreen(force: false);
            }

            // True means a screen was requested, even when the non-forced sign-up returned early
            // without navigating.
            return true;
        }

        private void ShowSignUpScreen(bool force)
        {
            // The current type may be null, so the log reads its name through ?.
            _logger.Info($"{nameof(ShowSignUpScreen)}:Force:{force} Current navigation viewModel: {_topViewModelService.TypeOfNavigatableViewModel?.Name}");
            // Example: in a CustomSolsatoAuthScreen build both provider types are
            // SolsatoAuthenticationViewModel, so with that screen on top a non-forced sign-up does
            // nothing, even if it currently shows sign-up.
            if (force == false &&
                _topViewModelService.TypeOfNavigatableViewModel == _loginScreenTypesProvider.LoginViewModelType)
            {
                return;
            }
            NavigateTo(_loginScreenTypesProvider.SignUpViewModelType, isLoginView: false);
        }

        private void NavigateTo(Type viewModelType, bool isLoginView)
        {
            // Example: a sign-up to Solsato passes IsLoginViewShouldBeOpened = false, while a
            // sign-up to CIdCreateAccountViewModel passes null.
            var parameter = CreateParameterIfNeeded(viewModelType, isLoginView);
            _navigationService.SetBackStack(viewModelType, parameter);
        }

        /// <summary>
        /// Only the Solsato view model takes a parameter, because it serves as both login and
        /// sign-up. The flag picks which view it opens; all other types get null.
        /// </summary>
        private static object CreateParameterIfNeeded(Type loginViewModel, bool isLoginView)
        {
            if (loginViewModel == typeof(SolsatoAuthenticationViewModel))
            {
                return new SolsatoAuthenticationViewModelParameters { IsLoginViewShouldBeOpened = isLoginView };
            }

            return null;
        }
    }
}
