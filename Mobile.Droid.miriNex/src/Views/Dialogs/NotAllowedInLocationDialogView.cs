/*
 * Binds the location dialog's single text view to the view model's Content. No text is set in
 * code.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Dialogs.NotAllowedInLocation;

namespace Mobile.Droid.miriNex.Views.Dialogs
{
    /// <summary>Trading is not allowed where the device is: the message only.</summary>
    public class NotAllowedInLocationDialogView : BaseDialogFragment<INotAllowedInLocationDialogViewModel>
    {
        protected override int LayoutId => Resource.Layout.v_dlg_not_allowed_in_location;

        private TextView ContentText => FindViewById<TextView>(Resource.Id.NotAllowedInLocation_ContentText);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<INotAllowedInLocationDialogViewModel>, INotAllowedInLocationDialogViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The only binding; this code uses no other view of the layout.
            bindingSet.BindText(ContentText, vm => vm.Content);
        }
    }
}
