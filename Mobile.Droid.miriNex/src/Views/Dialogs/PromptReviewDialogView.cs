/*
 * Binds the review prompt dialog to IPromptReviewViewModel. The description comes from the view
 * model, and the two buttons get fixed OK and Cancel captions in Localize.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.PromptReview;

namespace Mobile.Droid.miriNex.Views.Dialogs
{
    /// <summary>Asks for a review of the app: submit or cancel.</summary>
    public class PromptReviewDialogView : BaseDialogFragment<IPromptReviewViewModel>
    {
        protected override int LayoutId => Resource.Layout.v_dlg_prompt_review;

        private TextView DescriptionText => FindViewById<TextView>(Resource.Id.PromptReview_DescriptionText);
        private Button SubmitButton => FindViewById<Button>(Resource.Id.PromptReview_SubmitButton);
        private Button CancelButton => FindViewById<Button>(Resource.Id.PromptReview_CancelButton);

        protected override void Localize(View view)
        {
            base.Localize(view);
            SubmitButton.Text = MobileStrings.OK;
            CancelButton.Text = MobileStrings.Cancel;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IPromptReviewViewModel>, IPromptReviewViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Submit takes both its click and its enabled state from SubmitCommand through
            // BindClickAndEnability. Cancel is bound only to the click of CancelCommand.
            bindingSet.BindText(DescriptionText, vm => vm.Description)
                      .BindClickAndEnability(SubmitButton, vm => vm.SubmitCommand)
                      .BindClick(CancelButton, vm => vm.CancelCommand);
        }
    }
}
