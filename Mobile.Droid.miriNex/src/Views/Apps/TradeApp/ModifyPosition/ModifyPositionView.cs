/*
 * Four tab fragments each bind one layout's widgets to part of the modify-position view model; the
 * tabbed container adds nothing to its base. Each tab's CreateBindings runs the base bindings
 * first, then chains further bindings onto the same binding set, tying each widget found by id to
 * a view-model path. The editable fields (volume, stop-loss price and take-profit price) bind
 * two-way through DecimalToStringConverter. A second, one-way binding on the same field shows that
 * field's validation error. Command buttons bind click and enabled state together, so a command
 * that cannot run leaves its button disabled.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.CreateOrder;
using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.ModifyPosition
{
    /// <summary>Modify position: its Modify, Protect, Details and Chart tabs.</summary>
    public class ModifyPositionView : BaseFullScreenTabbedFragment<IModifyPositionTabbedViewModel>
    {
    }

    /// <summary>
    /// The Modify tab: the symbol's quotes, the position's entry price and P&amp;L, the volume (with its error) and
    /// modify, double, reverse and close (a smaller volume closes that part).
    /// </summary>
    public class ModifyPositionMainTabView : TabFragment<IModifyPositionMainTabViewModel>
    {
        /// <summary>
        /// Layout inflated for this tab; every resource id looked up below is expected to exist in
        /// it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.modify_position_main_tab;

        /// <summary>
        /// Shorthand for a TextView lookup, so the long binding chain stays readable.
        /// </summary>
        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IModifyPositionMainTabViewModel>, IModifyPositionMainTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The volume field goes into a local because two bindings target it: the two-way value
            // and the error display.
            var volume = FindViewById<EditText>(Resource.Id.ModifyPositionVolumeEditText);
            // Bid, Ask and net profit use ?. so a null value sets the text to null, while the
            // entry price is formatted without that check. The volume error binding reads the
            // "Value" key of Errors: if Errors is null or that message is empty, Error is set to
            // null and the field shows no error. For example, a message "Too small" is shown on
            // the field, and "" clears it. The modify button is looked up twice, once for its
            // StickyButtonTitle text and once for ModifyCommand.
            bindingSet.BindText(Text(Resource.Id.ModifyPositionSymbolTextView), vm => vm.SymbolInfoViewModel.Name)
                      .BindOneWay(Text(Resource.Id.ModifyPositionBidTextView), (v, q) => v.Text = q?.GetFormattedPrice(), vm => vm.SymbolInfoViewModel.Bid)
                      .BindOneWay(Text(Resource.Id.ModifyPositionAskTextView), (v, q) => v.Text = q?.GetFormattedPrice(), vm => vm.SymbolInfoViewModel.Ask)
                      .BindOneWay(Text(Resource.Id.ModifyPositionDirectionTextView), (v, side) => v.Text = side.ToString(), vm => vm.Direction)
                      .BindOneWay(Text(Resource.Id.ModifyPositionEntryPriceTextView), (v, q) => v.Text = q.GetFormattedPrice(), vm => vm.PositionViewModel.EntryPrice)
                      .BindOneWay(Text(Resource.Id.ModifyPositionNetProfitTextView), (v, pnl) => v.Text = pnl?.ToString(), vm => vm.PositionViewModel.NetProfit)
                      .BindProperty(volume, v => v.Text, vm => vm.SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Value, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(volume, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Value"]) ? null : errors["Value"],
                                  vm => vm.SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Errors)
                      .BindText(Text(Resource.Id.ModifyPositionMessageTextView), vm => vm.ModifyMessage)
                      .BindText(FindViewById<Button>(Resource.Id.ModifyPositionModifyButton), vm => vm.StickyButtonTitle)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.ModifyPositionModifyButton), vm => vm.ModifyCommand)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.ModifyPositionDoubleButton), vm => vm.DoubleCommand)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.ModifyPositionReverseButton), vm => vm.ReverseCommand)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.ModifyPositionCloseButton), vm => vm.CloseCommand);
        }
    }

    /// <summary>The Protect tab: stop loss (with its options) and take profit, each on or off with its price and P&amp;L there, and modify.</summary>
    public class ModifyPositionProtectTabView : TabFragment<IModifyPositionProtectTabViewModel>
    {
        /// <summary>
        /// Layout inflated for the Protect tab, holding both protection rows and the modify button.
        /// </summary>
        protected override int LayoutId => Resource.Layout.modify_position_protect_tab;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IModifyPositionProtectTabViewModel>, IModifyPositionProtectTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The stop-loss and take-profit fields go into locals because each takes a two-way
            // price binding and a one-way error binding.
            var stopLoss = FindViewById<EditText>(Resource.Id.ProtectStopLossPriceEditText);
            var takeProfit = FindViewById<EditText>(Resource.Id.ProtectTakeProfitPriceEditText);
            // Stop loss and take profit follow one pattern: a check box bound two-way to
            // IsEnabled, a price field bound two-way through the decimal converter, an error
            // binding on the "Price" key and a text for Profit.Value at that price. As on the
            // volume field, a null Errors or an empty message sets Error to null.
            // BindStopLossOptions comes last and is the only call given the root view rather than
            // one widget. It also receives the stop-loss view model, its IsGuaranteedStopLoss flag
            // and the guaranteed-stop-loss state value.
            bindingSet.BindOneWay(FindViewById<TextView>(Resource.Id.ProtectEntryPriceTextView), (v, price) => v.Text = price.ToString(), vm => vm.EntryPrice)
                      .BindProperty(FindViewById<CheckBox>(Resource.Id.ProtectStopLossCheckBox), v => v.Checked, vm => vm.StopLossViewModel.IsEnabled, BindingMode.TwoWay)
                      .BindProperty(stopLoss, v => v.Text, vm => vm.StopLossViewModel.Price, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(stopLoss, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Price"]) ? null : errors["Price"], vm => vm.StopLossViewModel.Errors)
                      .BindText(FindViewById<TextView>(Resource.Id.ProtectStopLossProfitTextView), vm => vm.StopLossViewModel.Profit.Value)
                      .BindProperty(FindViewById<CheckBox>(Resource.Id.ProtectTakeProfitCheckBox), v => v.Checked, vm => vm.TakeProfitViewModel.IsEnabled, BindingMode.TwoWay)
                      .BindProperty(takeProfit, v => v.Text, vm => vm.TakeProfitViewModel.Price, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(takeProfit, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Price"]) ? null : errors["Price"], vm => vm.TakeProfitViewModel.Errors)
                      .BindText(FindViewById<TextView>(Resource.Id.ProtectTakeProfitProfitTextView), vm => vm.TakeProfitViewModel.Profit.Value)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.ProtectModifyButton), vm => vm.ModifyCommand)
                      .BindStopLossOptions(view, vm => vm.StopLossViewModel, vm => vm.StopLossViewModel.IsGuaranteedStopLoss, vm => vm.StopLossViewModel.GuaranteedStopLossStateViewModel.Value);
        }
    }

    /// <summary>
    /// The Details tab: the position's side, status, quantity, times, entry price, protections (with their distances in pips),
    /// swap, commission and profits, and its label, channel (where shown) and comment.
    /// </summary>
    public class ModifyPositionDetailsTabView : TabFragment<IModifyPositionDetailsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.modify_position_details_tab;

        /// <summary>
        /// Same TextView lookup shorthand as in the Modify tab, local to this class.
        /// </summary>
        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IModifyPositionDetailsTabViewModel>, IModifyPositionDetailsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // All bindings here are read-only texts taken from separate cards of the view model.
            // Swap comes from ProfitCard, while commission, gross profit and net profit come from
            // UnrealizedPnLCard. Commission and channel also get a visibility binding, so their
            // card's flag decides whether they show at all.
            bindingSet.BindText(Text(Resource.Id.PositionDetailsIdTextView), vm => vm.InfoCard.PositionIdString)
                      .BindText(Text(Resource.Id.PositionDetailsSymbolTextView), vm => vm.InfoCard.SymbolName)
                      .BindText(Text(Resource.Id.PositionDetailsSideTextView), vm => vm.InfoCard.TradeSide)
                      .BindText(Text(Resource.Id.PositionDetailsStatusTextView), vm => vm.InfoCard.Status)
                      .BindText(Text(Resource.Id.PositionDetailsQuantityTextView), vm => vm.InfoCard.Quantity)
                      .BindText(Text(Resource.Id.PositionDetailsOpenTimeTextView), vm => vm.InfoCard.OpenDateTime)
                      .BindText(Text(Resource.Id.PositionDetailsEntryPriceTextView), vm => vm.InfoCard.EntryPrice)
                      .BindText(Text(Resource.Id.PositionDetailsStopLossTextView), vm => vm.ProtectionsCard.StopLoss)
                      .BindText(Text(Resource.Id.PositionDetailsStopLossPipsTextView), vm => vm.ProtectionsCard.DistanceInPipsForStopLoss)
                      .BindText(Text(Resource.Id.PositionDetailsTakeProfitTextView), vm => vm.ProtectionsCard.TakeProfit)
                      .BindText(Text(Resource.Id.PositionDetailsTakeProfitPipsTextView), vm => vm.ProtectionsCard.DistanceInPipsForTakeProfit)
                      .BindText(Text(Resource.Id.PositionDetailsSwapTextView), vm => vm.ProfitCard.Swap)
                      .BindText(Text(Resource.Id.PositionDetailsCommissionTextView), vm => vm.UnrealizedPnLCard.BrokerCommission)
                      .BindVisibility(Text(Resource.Id.PositionDetailsCommissionTextView), vm => vm.UnrealizedPnLCard.IsCommissionsVisible)
                      .BindText(Text(Resource.Id.PositionDetailsGrossProfitTextView), vm => vm.UnrealizedPnLCard.GrossProfit)
                      .BindText(Text(Resource.Id.PositionDetailsNetProfitTextView), vm => vm.UnrealizedPnLCard.NetProfit)
                      .BindText(Text(Resource.Id.PositionDetailsLabelTextView), vm => vm.AdditionalInfoCard.Label)
                      .BindText(Text(Resource.Id.PositionDetailsChannelTextView), vm => vm.AdditionalInfoCard.Channel)
                      .BindVisibility(Text(Resource.Id.PositionDetailsChannelTextView), vm => vm.AdditionalInfoCard.IsChannelVisible)
                      .BindText(Text(Resource.Id.PositionDetailsCommentTextView), vm => vm.AdditionalInfoCard.Comment);
        }
    }

    /// <summary>The Chart tab: its title and message, and the position's chart with its top buttons (period, full screen).</summary>
    public class ModifyPositionChartTabView : TabFragment<IModifyPositionChartTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.modify_position_chart_tab;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IModifyPositionChartTabViewModel>, IModifyPositionChartTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The top buttons get the tab's own view model as their data context, cast to
            // IEmbeddedChartViewModel; the chart gets the nested ChartViewModel. The explicit cast
            // throws InvalidCastException if the tab view model does not implement that interface.
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.ModifyPositionChartTitleTextView), vm => vm.Title)
                      .BindText(FindViewById<TextView>(Resource.Id.ModifyPositionChartMessageTextView), vm => vm.TabInfoMessage)
                      .BindDataContext(FindViewById<Chart.EmbeddedChartTopButtonsView>(Resource.Id.ModifyPositionChartTopButtons), vm => (IEmbeddedChartViewModel)vm)
                      .BindDataContext(FindViewById<Chart.EmbeddedChartView>(Resource.Id.ModifyPositionEmbeddedChart), vm => vm.ChartViewModel);
        }
    }
}
