/*
 * Binds the close-filtered-positions screen to its view model. The screen has a title, four check
 * boxes that write their state back to the view model and also follow it, and a close button. The
 * button's caption, click and enabled state all come from the view model's close command.
 * Combining the four selections and deciding when the command may run is left to the view model;
 * the view only mirrors it.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.ModifyPosition
{
    /// <summary>Close several positions: which (buy, sell, profitable, losing) and the close button that counts them.</summary>
    public class CloseFilteredPositionsView : BaseFullScreenFragment<ICloseFilteredPositionsViewModel>
    {
        protected override int LayoutId => Resource.Layout.close_filtered_positions;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICloseFilteredPositionsViewModel>, ICloseFilteredPositionsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The button goes into a local because two bindings target it: its caption text and
            // its click-and-enabled binding.
            var close = FindViewById<Button>(Resource.Id.CloseFilteredPositionsButton);
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.CloseFilteredPositionsTitleTextView), vm => vm.Title)
                      .BindProperty(FindViewById<CheckBox>(Resource.Id.CloseFilteredBuyCheckBox), v => v.Checked, vm => vm.IsBuyTradeSideSelected, BindingMode.TwoWay)
                      .BindProperty(FindViewById<CheckBox>(Resource.Id.CloseFilteredSellCheckBox), v => v.Checked, vm => vm.IsSellTradeSideSelected, BindingMode.TwoWay)
                      .BindProperty(FindViewById<CheckBox>(Resource.Id.CloseFilteredProfitableCheckBox), v => v.Checked, vm => vm.IsNetPnLProfitableSelected, BindingMode.TwoWay)
                      .BindProperty(FindViewById<CheckBox>(Resource.Id.CloseFilteredLosingCheckBox), v => v.Checked, vm => vm.IsNetPnLLosingSelected, BindingMode.TwoWay)
                      .BindText(close, vm => vm.ClosePositionsCommandText)
                      .BindClickAndEnability(close, vm => vm.ClosePositionsCommand);
        }
    }
}
