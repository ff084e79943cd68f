/*
 * Binds the forgotten password dialog to IForgotPasswordDialogViewModel. The title and description
 * come from the view model, and the two button captions are fixed strings. The e-mail box is bound
 * both ways and shows an error from a validator, and the view model can move focus into it.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Tools.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.ForgotPasswordDialog;
using Mobile.ViewModels.Validation.Dialogs;

namespace Mobile.Droid.miriNex.Views.Dialogs
{
    /// <summary>
    /// The forgotten password dialog: the e-mail to send the reset link to, the send button (enabled while the
    /// e-mail is valid) and cancel.
    /// </summary>
    public class ForgotPasswordDialogFragment : BaseDialogFragment<IForgotPasswordDialogViewModel>
    {
        protected override int LayoutId => Resource.Layout.v_simple_input_dialog;

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.ForgotPasswordTitleTextView);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.ForgotPasswordDescriptionTextView);
        private EditText EmailEditText => FindViewById<EditText>(Resource.Id.ForgotPasswordEmailEditText);
        private Button SendButton => FindViewById<Button>(Resource.Id.ForgotPasswordSendButton);
        private Button CancelButton => FindViewById<Button>(Resource.Id.ForgotPasswordCancelButton);

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The title and description are not set here, because their text comes from the view
            // model below.
            SendButton.Text = MobileStrings.ResetPassword;
            CancelButton.Text = MobileStrings.Cancel;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IForgotPasswordDialogViewModel>, IForgotPasswordDialogViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Email is two-way, so typing updates the view model and a value set there shows in
            // the box. The validator is resolved once, when the bindings are created. Focus is
            // requested only when InputTextFocused becomes true; false leaves focus where it is.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindText(DescriptionTextView, vm => vm.Description)
                      .BindProperty(EmailEditText, v => v.Text, vm => vm.Email, BindingMode.TwoWay)
                      .BindError(EmailEditText, vm => vm.Email, Resolver.Instance.Resolve<ForgotPasswordDialogEmailValidator>())
                      .BindOneWay(EmailEditText, (v, focused) => { if (focused) v.RequestFocus(); }, vm => vm.InputTextFocused)
                      .BindClickAndEnability(SendButton, vm => vm.SubmitCommand)
                      .BindClick(CancelButton, vm => vm.CancelCommand);
        }
    }
}
