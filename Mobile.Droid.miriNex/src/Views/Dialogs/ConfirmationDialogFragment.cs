/*
 * Binds the shared confirmation layout to IConfirmationDialogFragmentViewModelBase. Every text,
 * both button captions included, comes from the view model, because no Localize override sets any
 * text here.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Droid.miriNex.Views.Dialogs
{
    /// <summary>
    /// The message boxes and confirmations of the dialog services: title, content and the OK and cancel buttons,
    /// each shown only when it has a caption.
    /// </summary>
    public class ConfirmationDialogFragment : BaseDialogFragment<IConfirmationDialogFragmentViewModelBase>
    {
        protected override int LayoutId => Resource.Layout.v_simple_confirmation_dialog;

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.ConfirmationTitleTextView);
        private TextView ContentTextView => FindViewById<TextView>(Resource.Id.ConfirmationContentTextView);
        private Button OkButton => FindViewById<Button>(Resource.Id.ConfirmationOkButton);
        private Button CancelButton => FindViewById<Button>(Resource.Id.ConfirmationCancelButton);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IConfirmationDialogFragmentViewModelBase>, IConfirmationDialogFragmentViewModelBase> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each button takes three bindings: its caption, its visibility from the matching
            // Is…ButtonVisible flag, and its click, to SubmitCommand for OK and to CancelCommand
            // for cancel.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindText(ContentTextView, vm => vm.Content)
                      .BindText(OkButton, vm => vm.OkButtonText)
                      .BindVisibility(OkButton, vm => vm.IsOkButtonVisible)
                      .BindClick(OkButton, vm => vm.SubmitCommand)
                      .BindText(CancelButton, vm => vm.CancelButtonText)
                      .BindVisibility(CancelButton, vm => vm.IsCancelButtonVisible)
                      .BindClick(CancelButton, vm => vm.CancelCommand);
        }
    }
}
