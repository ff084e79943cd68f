/*
 * Shows a dialog that copies the popular-markets watchlist under a new name. It sets the button
 * captions, binds the description and a two-way name field, and hands submit and cancel to the
 * view model's commands.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlist
{
    /// <summary>Copies the popular-markets watchlist into a new one: its description, the new name, save and cancel.</summary>
    public class DuplicatePopularMarketWatchlistDialogFragment : BaseDialogFragment<IDuplicatePopularMarketWatchlistDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.duplicate_watchlist_dialog;

        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.DuplicateWatchlistDescriptionTextView);
        private EditText NameEditText => FindViewById<EditText>(Resource.Id.DuplicateWatchlistNameEditText);
        private Button SubmitButton => FindViewById<Button>(Resource.Id.DuplicateWatchlistSubmitButton);
        private Button CancelButton => FindViewById<Button>(Resource.Id.DuplicateWatchlistCancelButton);

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The submit button's caption is the generic "Done" string.
            SubmitButton.Text = MobileStrings.Done;
            CancelButton.Text = MobileStrings.Cancel;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<IDuplicatePopularMarketWatchlistDialogFragmentViewModel>, IDuplicatePopularMarketWatchlistDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The name field is two-way, so typing updates Name. Submit is bound with
            // BindClickAndEnability and Cancel only with BindClick, so only Submit is tied to its
            // command's enabled state.
            bindingSet.BindText(DescriptionTextView, vm => vm.Description)
                      .BindProperty(NameEditText, v => v.Text, vm => vm.Name, BindingMode.TwoWay)
                      .BindClickAndEnability(SubmitButton, vm => vm.SubmitCommand)
                      .BindClick(CancelButton, vm => vm.CancelCommand);
        }
    }
}
