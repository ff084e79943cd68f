/*
 * Runs a two-step dialog for sharing an account. In the first step the user types an e-mail or id
 * into a field that is two-way bound to the view model's EmailOrId, then presses Next. Once the
 * view model's IsNextStep turns true, the field and Next hide and Share shows. Cancel is bound in
 * both steps. Localize sets the fixed button captions and CreateBindings wires everything else,
 * and each calls the base version before adding its own.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.ShareAccountDialog;

namespace Mobile.Droid.miriNex.Views.Dialogs
{
    /// <summary>Shares a trading account: the e-mail or id of whom to share with, then a confirming step.</summary>
    public class ShareAccountDialogView : BaseDialogFragment<IShareAccountDialogViewModel>
    {
        protected override int LayoutId => Resource.Layout.v_dlg_share_account;

        /// <summary>
        /// Each of these properties calls FindViewById every time it is read, so the dialog keeps
        /// no view references of its own.
        /// </summary>
        private TextView DescriptionText => FindViewById<TextView>(Resource.Id.ShareAccount_DescriptionText);
        private EditText EmailOrIdEditText => FindViewById<EditText>(Resource.Id.ShareAccount_EmailOrIdEditText);
        private Button NextButton => FindViewById<Button>(Resource.Id.ShareAccount_NextButton);
        private Button ShareButton => FindViewById<Button>(Resource.Id.ShareAccount_ShareButton);
        private Button CancelButton => FindViewById<Button>(Resource.Id.ShareAccount_CancelButton);

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Only the buttons get fixed captions; the description's text comes from the view
            // model through the binding below.
            NextButton.Text = MobileStrings.Next;
            ShareButton.Text = MobileStrings.Share;
            CancelButton.Text = MobileStrings.Cancel;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IShareAccountDialogViewModel>, IShareAccountDialogViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // IsNextStep alone picks the step. When it is false, the field and Next are shown
            // through inverted visibility; when it is true, only Share is shown. Each command
            // decides whether its own button can be pressed.
            bindingSet.BindText(DescriptionText, vm => vm.Description)
                      .BindProperty(EmailOrIdEditText, v => v.Text, vm => vm.EmailOrId, BindingMode.TwoWay)
                      .BindInvertedVisibility(EmailOrIdEditText, vm => vm.IsNextStep)
                      .BindClickAndEnability(NextButton, vm => vm.SwitchToNextStepCommand)
                      .BindInvertedVisibility(NextButton, vm => vm.IsNextStep)
                      .BindClickAndEnability(ShareButton, vm => vm.ShareCommand)
                      .BindVisibility(ShareButton, vm => vm.IsNextStep)
                      .BindClick(CancelButton, vm => vm.CancelCommand);
        }
    }
}
