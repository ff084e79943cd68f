using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Domain.Traders;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.CreateOrder
{
    /// <summary>Create order: its Market, Limit, Stop and StopLimit tabs.</summary>
    public class CreateOrderView : BaseFullScreenTabbedFragment<ICreateOrderViewModel>
    {
    }

    /// <summary>
    /// An order form: the symbol and its quotes, buy or sell, the volume (with its error), stop loss and take profit
    /// in pips, a comment, the expected margin and place.
    /// </summary>
    public abstract class NewOrderTabViewBase<TViewModel> : TabFragment<TViewModel> where TViewModel : INewOrderTabViewModel
    {
        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var volume = FindViewById<EditText>(Resource.Id.NewOrderVolumeEditText);
            bindingSet.BindText(FindViewById<Button>(Resource.Id.NewOrderSymbolButton), vm => vm.SymbolSelectorViewModel.SelectedSymbol.Title)
                      .BindClick(FindViewById<Button>(Resource.Id.NewOrderSymbolButton), vm => vm.SymbolSelectorViewModel.SelectSymbolCommand)
                      .BindOneWay(Text(Resource.Id.NewOrderBidTextView), (v, q) => v.Text = q?.GetFormattedPrice(), vm => vm.SymbolQuotesViewModel.Bid)
                      .BindOneWay(Text(Resource.Id.NewOrderAskTextView), (v, q) => v.Text = q?.GetFormattedPrice(), vm => vm.SymbolQuotesViewModel.Ask)
                      .BindProperty(FindViewById<CheckBox>(Resource.Id.NewOrderBuyCheckBox), v => v.Checked, vm => vm.TradeSide, BindingMode.TwoWay, EqualsToBooleanConverter.Instance, TradeSide.Buy)
                      .BindProperty(FindViewById<CheckBox>(Resource.Id.NewOrderSellCheckBox), v => v.Checked, vm => vm.TradeSide, BindingMode.TwoWay, EqualsToBooleanConverter.Instance, TradeSide.Sell)
                      .BindText(Text(Resource.Id.NewOrderVolumeLabelTextView), vm => vm.SizeWithExpectedMarginViewModel.SizeViewModelWithDescription.SizeName)
                      .BindProperty(volume, v => v.Text, vm => vm.SizeWithExpectedMarginViewModel.SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Value, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(volume, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Value"]) ? null : errors["Value"],
                                  vm => vm.SizeWithExpectedMarginViewModel.SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Errors)
                      .BindText(Text(Resource.Id.NewOrderMarginTextView), vm => vm.SizeWithExpectedMarginViewModel.TradeSideAwareExpectedMarginDescription.Value)
                      .BindProperty(FindViewById<CheckBox>(Resource.Id.NewOrderStopLossCheckBox), v => v.Checked, vm => vm.StopLossViewModel.IsEnabled, BindingMode.TwoWay)
                      .BindProperty(FindViewById<EditText>(Resource.Id.NewOrderStopLossPipsEditText), v => v.Text, vm => vm.StopLossViewModel.PipsValue, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindProperty(FindViewById<CheckBox>(Resource.Id.NewOrderTakeProfitCheckBox), v => v.Checked, vm => vm.TakeProfitViewModel.IsEnabled, BindingMode.TwoWay)
                      .BindProperty(FindViewById<EditText>(Resource.Id.NewOrderTakeProfitPipsEditText), v => v.Text, vm => vm.TakeProfitViewModel.PipsValue, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindProperty(FindViewById<EditText>(Resource.Id.NewOrderCommentEditText), v => v.Text, vm => vm.Comment, BindingMode.TwoWay)
                      .BindText(FindViewById<Button>(Resource.Id.NewOrderPlaceButton), vm => vm.CreateOrderButtonTitle)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.NewOrderPlaceButton), vm => vm.PlaceOrderCommand);
        }
    }

    /// <summary>The market order form.</summary>
    public class NewMarketOrderTabView : NewOrderTabViewBase<INewMarketOrderTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.new_market_order_tab;
    }

    /// <summary>The limit order form: the order form with the entry price (its error and distance) and expiry.</summary>
    public class NewLimitOrderTabView : NewOrderTabViewBase<INewLimitPendingOrderTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.new_pending_order_tab;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<INewLimitPendingOrderTabViewModel>, INewLimitPendingOrderTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var price = view.FindViewById<EditText>(Resource.Id.NewOrderEntryPriceEditText);
            bindingSet.BindProperty(price, v => v.Text, vm => vm.EntryPriceViewModel.Price, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(price, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Price"]) ? null : errors["Price"], vm => vm.EntryPriceViewModel.Errors)
                      .BindOneWay(view.FindViewById<TextView>(Resource.Id.NewOrderEntryDistanceTextView), (v, d) => v.Text = d?.ToString(), vm => vm.EntryPriceViewModel.Distance.Value)
                      .BindProperty(view.FindViewById<CheckBox>(Resource.Id.NewOrderExpiryCheckBox), v => v.Checked, vm => vm.ExpiryViewModel.IsEnabled, BindingMode.TwoWay)
                      .BindOneWay(view.FindViewById<TextView>(Resource.Id.NewOrderExpiryTextView), (v, time) => v.Text = time.ToString("g"), vm => vm.ExpiryViewModel.ExpiryDateTime)
                      .BindVisibility(view.FindViewById<TextView>(Resource.Id.NewOrderExpiryTextView), vm => vm.ExpiryViewModel.IsEnabled);
        }
    }

    /// <summary>The stop order form: the order form with the entry price and expiry.</summary>
    public class NewStopOrderTabView : NewOrderTabViewBase<INewStopPendingOrderTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.new_pending_order_tab;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<INewStopPendingOrderTabViewModel>, INewStopPendingOrderTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var price = view.FindViewById<EditText>(Resource.Id.NewOrderEntryPriceEditText);
            bindingSet.BindProperty(price, v => v.Text, vm => vm.EntryPriceViewModel.Price, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(price, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Price"]) ? null : errors["Price"], vm => vm.EntryPriceViewModel.Errors)
                      .BindOneWay(view.FindViewById<TextView>(Resource.Id.NewOrderEntryDistanceTextView), (v, d) => v.Text = d?.ToString(), vm => vm.EntryPriceViewModel.Distance.Value)
                      .BindProperty(view.FindViewById<CheckBox>(Resource.Id.NewOrderExpiryCheckBox), v => v.Checked, vm => vm.ExpiryViewModel.IsEnabled, BindingMode.TwoWay)
                      .BindOneWay(view.FindViewById<TextView>(Resource.Id.NewOrderExpiryTextView), (v, time) => v.Text = time.ToString("g"), vm => vm.ExpiryViewModel.ExpiryDateTime)
                      .BindVisibility(view.FindViewById<TextView>(Resource.Id.NewOrderExpiryTextView), vm => vm.ExpiryViewModel.IsEnabled);
        }
    }

    /// <summary>The stop-limit order form: the order form with the entry price, expiry and limit range.</summary>
    public class NewStopLimitOrderTabView : NewOrderTabViewBase<INewStopLimitPendingOrderTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.new_stop_limit_order_tab;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<INewStopLimitPendingOrderTabViewModel>, INewStopLimitPendingOrderTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var price = view.FindViewById<EditText>(Resource.Id.NewOrderEntryPriceEditText);
            bindingSet.BindProperty(price, v => v.Text, vm => vm.EntryPriceViewModel.Price, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(price, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Price"]) ? null : errors["Price"], vm => vm.EntryPriceViewModel.Errors)
                      .BindOneWay(view.FindViewById<TextView>(Resource.Id.NewOrderEntryDistanceTextView), (v, d) => v.Text = d?.ToString(), vm => vm.EntryPriceViewModel.Distance.Value)
                      .BindProperty(view.FindViewById<CheckBox>(Resource.Id.NewOrderExpiryCheckBox), v => v.Checked, vm => vm.ExpiryViewModel.IsEnabled, BindingMode.TwoWay)
                      .BindOneWay(view.FindViewById<TextView>(Resource.Id.NewOrderExpiryTextView), (v, time) => v.Text = time.ToString("g"), vm => vm.ExpiryViewModel.ExpiryDateTime)
                      .BindVisibility(view.FindViewById<TextView>(Resource.Id.NewOrderExpiryTextView), vm => vm.ExpiryViewModel.IsEnabled);
            bindingSet.BindProperty(view.FindViewById<EditText>(Resource.Id.NewOrderLimitRangeEditText), v => v.Text, vm => vm.LimitRange, BindingMode.TwoWay, DecimalToStringConverter.Instance);
        }
    }
}
