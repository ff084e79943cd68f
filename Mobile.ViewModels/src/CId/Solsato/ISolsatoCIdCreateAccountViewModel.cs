/*
 * Binds a create-account screen: editable credential and phone fields checked through
 * IViewModelWithValidation, commands for sign-up, switching to login and Google, Facebook or Apple
 * sign-in, and flags that gate those social options.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Solsato
{
    public interface ISolsatoCIdCreateAccountViewModel : IViewModelWithValidation
    {
        string? EmailOrMiriNexId { get; set; }

        string? Password { get; set; }

        /// <summary>
        /// Read-only, unlike PhoneNumber, and nullable, so the view has to handle a missing default
        /// code.
        /// </summary>
        string? DefaultPhoneCode { get; }

        string? PhoneNumber { get; set; }

        IMobileCommand ShowCIdLogInViewCommand { get; }

        IMobileCommand SignUpCommand { get; }

        IMobileCommand LoginWithGoogleCommand { get; }

        IMobileCommand LoginWithFacebookCommand { get; }

        IMobileCommand LoginWithAppleCommand { get; }

        /// <summary>
        /// Apple sign-in has its own flag, separate from IsSocialAuthEnabled.
        /// </summary>
        bool IsAppleAuthEnabled { get; }

        bool IsSocialAuthEnabled { get; }

        /// <summary>
        /// Nullable, so the screen may have no language selector.
        /// </summary>
        ISelectLanguageControlViewModel? SelectLanguageControlViewModel { get; }

        /// <summary>
        /// Called to record that the screen was opened.
        /// </summary>
        void TrackOpenedEvent();
    }
}
