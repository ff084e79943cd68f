/*
 * Android full-screen fragment that inflates the contact_form layout, overwrites the title and
 * privacy policy texts with localized strings, and binds the controls to ContactFormViewModel.
 * E-mail and comment text flow both ways between the edit texts and the view model, and each edit
 * text is also bound to that property's error. The consent box is two-way, the privacy policy
 * button runs OpenPrivacyPolicyCommand, and the send button is tied to SendCommand through
 * BindClickAndEnability.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Settings.ContactForm;

namespace Mobile.Droid.miriNex.Views.Settings
{
    /// <summary>The contact form: e-mail, comment (each with its validation error), consent (with the privacy policy) and send.</summary>
    public class ContactFormView : BaseFullScreenFragment<ContactFormViewModel>
    {
        protected override int LayoutId => Resource.Layout.contact_form;

        /// <summary>
        /// Each of these properties runs FindViewById again on every access; nothing is cached.
        /// </summary>
        private TextView TitleText => FindViewById<TextView>(Resource.Id.ContactForm_TitleText);
        private EditText EmailEditText => FindViewById<EditText>(Resource.Id.ContactForm_EmailEditText);
        private EditText CommentEditText => FindViewById<EditText>(Resource.Id.ContactForm_CommentEditText);
        private CheckBox ConsentCheckBox => FindViewById<CheckBox>(Resource.Id.ContactForm_ConsentCheckBox);
        private Button PrivacyPolicyButton => FindViewById<Button>(Resource.Id.ContactForm_PrivacyPolicyButton);
        private Button SendButton => FindViewById<Button>(Resource.Id.ContactForm_SendButton);

        /// <summary>
        /// Runs the base first, then sets only these two texts; the other controls get no text
        /// here.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            TitleText.Text = MobileStrings.ContactUsTitle;
            PrivacyPolicyButton.Text = MobileStrings.PrivacyPolicy;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ContactFormViewModel>, ContactFormViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // TwoWay lets typed text update Email and Comment, and view model changes refill the
            // fields.
            bindingSet.BindProperty(EmailEditText, v => v.Text, vm => vm.Email, BindingMode.TwoWay)
                      .BindError(EmailEditText, vm => vm.Email)
                      .BindProperty(CommentEditText, v => v.Text, vm => vm.Comment, BindingMode.TwoWay)
                      .BindError(CommentEditText, vm => vm.Comment)
                      .BindCheckedTwoWay(ConsentCheckBox, vm => vm.Consent)
                      .BindClick(PrivacyPolicyButton, vm => vm.OpenPrivacyPolicyCommand)
                      .BindClickAndEnability(SendButton, vm => vm.SendCommand);
        }
    }
}
