/*
 * Login screen, built the same way as the sign-up screen: Localize sets the fixed labels from
 * MobileStrings, and CreateBindings ties the rest to CIdLoginViewModel. The e-mail-or-PELLARO and
 * password fields bind both ways and show errors for the same properties. The log-in button and
 * the two social sign-in buttons run their commands and follow their enabled state. The
 * forgotten-password button and the switch to creating an account only run their commands.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CId;

namespace Mobile.Droid.miriNex.Views.CId
{
    /// <summary>
    /// The login screen: e-mail or PELLARO and password, the login button, Google and Facebook sign-in, forgotten password and the
    /// way back to creating an account.
    /// </summary>
    public class CIdLoginView : BaseFullScreenFragment<CIdLoginViewModel>
    {
        protected override int LayoutId => Resource.Layout.v_log_in;

        /// <summary>
        /// The product name is bound rather than localized, as on the sign-up screen.
        /// </summary>
        private TextView ProductNameTextView => FindViewById<TextView>(Resource.Id.LogInProductNameTextView);
        /// <summary>
        /// Looked up again on each access, like the other view properties here.
        /// </summary>
        private EditText EmailOrPellaroEditText => FindViewById<EditText>(Resource.Id.LogInEmailOrPellaroEditText);
        private EditText PasswordEditText => FindViewById<EditText>(Resource.Id.LogInPasswordEditText);
        private Button LogInButton => FindViewById<Button>(Resource.Id.LogInButton);
        private Button GoogleButton => FindViewById<Button>(Resource.Id.LogInGoogleButton);
        private Button FacebookButton => FindViewById<Button>(Resource.Id.LogInFacebookButton);
        private Button ForgotPasswordButton => FindViewById<Button>(Resource.Id.LogInForgotPasswordButton);
        private Button ShowCreateAccountButton => FindViewById<Button>(Resource.Id.LogInShowCreateAccountButton);

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The login button uses the same LoginAsNoun string that labels the sign-up screen's
            // switch to this one.
            LogInButton.Text = MobileStrings.LoginAsNoun;
            ForgotPasswordButton.Text = MobileStrings.ForgotPassword;
            ShowCreateAccountButton.Text = MobileStrings.CreateAccount;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<CIdLoginViewModel>, CIdLoginViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The Google and Facebook buttons are hidden by their view-model flags, but their
            // commands are bound whatever the flags say.
            bindingSet.BindText(ProductNameTextView, vm => vm.ProductName)
                      .BindProperty(EmailOrPellaroEditText, v => v.Text, vm => vm.EmailOrPellaro, BindingMode.TwoWay)
                      .BindProperty(PasswordEditText, v => v.Text, vm => vm.Password, BindingMode.TwoWay)
                      .BindError(EmailOrPellaroEditText, vm => vm.EmailOrPellaro)
                      .BindError(PasswordEditText, vm => vm.Password)
                      .BindClickAndEnability(LogInButton, vm => vm.LoginCommand)
                      .BindClickAndEnability(GoogleButton, vm => vm.LoginWithGoogleCommand)
                      .BindVisibility(GoogleButton, vm => vm.IsGoogleAuthEnabled)
                      .BindClickAndEnability(FacebookButton, vm => vm.LoginWithFacebookCommand)
                      .BindVisibility(FacebookButton, vm => vm.IsFacebookAuthEnabled)
                      .BindClick(ForgotPasswordButton, vm => vm.ForgotPasswordCommand)
                      .BindClick(ShowCreateAccountButton, vm => vm.ShowHubCreateAccountViewCommand);
        }
    }
}
