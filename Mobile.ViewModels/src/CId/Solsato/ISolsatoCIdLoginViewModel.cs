/*
 * Binds a login screen: editable EmailOrPellaro and password fields with validation, a
 * keep-me-logged-in choice, and commands for logging in, moving to account creation, social
 * sign-in, forgotten password and a troubleshooting click.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato
{
    public interface ISolsatoCIdLoginViewModel : IViewModelWithValidation
    {
        string? EmailOrPellaro { get; set; }

        string? Password { get; set; }

        /// <summary>
        /// Settable by the view, so the checkbox state is read from here when logging in.
        /// </summary>
        bool IsKeepMeLoggedInSelected { get; set; }
        IMobileCommand LoginCommand { get; }

        IMobileCommand ShowHubCreateAccountViewCommand { get; }

        IMobileCommand LoginWithGoogleCommand { get; }

        IMobileCommand LoginWithFacebookCommand { get; }

        IMobileCommand LoginWithAppleCommand { get; }

        bool IsAppleAuthEnabled { get; }

        bool IsSocialAuthEnabled { get; }

        ITroubleshootingClickCommand TroubleshootingClickCommand { get; }

        /// <summary>
        /// Typed as INavigationCommand, unlike the other actions here, which are IMobileCommand.
        /// </summary>
        INavigationCommand ForgotPasswordCommand { get; }

        /// <summary>
        /// Called to record that the login screen was opened.
        /// </summary>
        void TrackOpenedEvent();
    }
}
