/*
 * Sign-up screen. Localize sets the fixed labels from MobileStrings, and everything else is bound
 * to CIdCreateAccountViewModel. The two fields bind both ways to the view model's values and show
 * its errors for those same properties. The create-account, Google and Facebook buttons run
 * commands and follow their enabled state. The privacy text and the switch to login only run
 * commands.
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
    /// The sign-up screen (the first screen for someone who has not logged in yet): e-mail or miriNex ID
    /// and password, the button that creates the account, Google and Facebook sign-in and the one that goes to the login screen.
    /// </summary>
    public class CIdCreateAccountView : BaseFullScreenFragment<CIdCreateAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.v_sign_up;

        /// <summary>
        /// Each of these properties looks its view up again on every access; nothing is cached.
        /// </summary>
        private TextView ProductNameTextView => FindViewById<TextView>(Resource.Id.SignUpProductNameTextView);
        private EditText EmailOrMiriNexIdEditText => FindViewById<EditText>(Resource.Id.SignUpEmailOrMiriNexIdEditText);
        private EditText PasswordEditText => FindViewById<EditText>(Resource.Id.SignUpPasswordEditText);
        private Button SignUpButton => FindViewById<Button>(Resource.Id.SignUpButton);
        private Button GoogleButton => FindViewById<Button>(Resource.Id.SignUpGoogleButton);
        private Button FacebookButton => FindViewById<Button>(Resource.Id.SignUpFacebookButton);
        private TextView PrivacyPolicyTextView => FindViewById<TextView>(Resource.Id.SignUpPrivacyPolicyTextView);
        /// <summary>
        /// Labelled with LoginAsNoun, it leads to the login screen through ShowCIdLogInViewCommand.
        /// </summary>
        private Button ShowLogInButton => FindViewById<Button>(Resource.Id.SignUpShowLogInButton);

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The product name is not set here: it comes from the view model through a binding.
            SignUpButton.Text = MobileStrings.CreateAccount;
            PrivacyPolicyTextView.Text = MobileStrings.PrivacyPolicy;
            ShowLogInButton.Text = MobileStrings.LoginAsNoun;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<CIdCreateAccountViewModel>, CIdCreateAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The visibility of the Google and Facebook buttons follows the view model's flags
            // independently of their commands, so a hidden button still has its click bound. The
            // privacy-policy text is both shown by a flag and clickable.
            bindingSet.BindText(ProductNameTextView, vm => vm.ProductName)
                      .BindProperty(EmailOrMiriNexIdEditText, v => v.Text, vm => vm.EmailOrMiriNexId, BindingMode.TwoWay)
                      .BindProperty(PasswordEditText, v => v.Text, vm => vm.Password, BindingMode.TwoWay)
                      .BindError(EmailOrMiriNexIdEditText, vm => vm.EmailOrMiriNexId)
                      .BindError(PasswordEditText, vm => vm.Password)
                      .BindClickAndEnability(SignUpButton, vm => vm.SignUpCommand)
                      .BindClickAndEnability(GoogleButton, vm => vm.LoginWithGoogleCommand)
                      .BindVisibility(GoogleButton, vm => vm.IsGoogleAuthEnabled)
                      .BindClickAndEnability(FacebookButton, vm => vm.LoginWithFacebookCommand)
                      .BindVisibility(FacebookButton, vm => vm.IsFacebookAuthEnabled)
                      .BindVisibility(PrivacyPolicyTextView, vm => vm.IsPrivacyPolicyTextVisible)
                      .BindClick(PrivacyPolicyTextView, vm => vm.ShowPrivacyPolicyCommand)
                      .BindClick(ShowLogInButton, vm => vm.ShowCIdLogInViewCommand);
        }
    }
}
