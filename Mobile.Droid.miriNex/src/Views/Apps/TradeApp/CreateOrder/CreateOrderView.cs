/*
 * Create-order screen: a tabbed container and one fragment per order type. NewOrderTabViewBase
 * binds the fields that every form shares, and BindStopLossOptions fills the stop loss options
 * widget. The pending forms also bind an entry price, an expiry flag and text, and the expiry
 * widget through BindOrderExpiry, and the stop forms add a trigger side through
 * BindEntryTriggerMethod. OrderExpiryBindings builds root-source binding paths out of a
 * sub-view-model path with ParameterReplacer. Its converters turn dates and times into
 * invariant-culture text and back.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Converters;
using Mobile.Domain.Traders;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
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
    /// An order form: the symbol and its quotes, buy or sell, the volume (with its error), stop loss (with its options)
    /// and take profit in pips (each with its error), a comment, the expected margin and place.
    /// </summary>
    public abstract class NewOrderTabViewBase<TViewModel> : TabFragment<TViewModel> where TViewModel : INewOrderTabViewModel
    {
        /// <summary>
        /// Looks a TextView up by id on each call.
        /// </summary>
        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Only the pending order forms have expiry.
            var expiry = FindViewById<CheckBox>(Resource.Id.NewOrderExpiryCheckBox);
            // In a layout without the expiry checkbox the lookup gives null, so the label is set
            // only where the box exists.
            if (expiry != null)
            {
                expiry.Text = MobileStrings.ExpirationDate;
            }
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Each of these three edit texts is looked up once because it gets two bindings, one
            // for its value and one for its error.
            var volume = FindViewById<EditText>(Resource.Id.NewOrderVolumeEditText);
            var stopLoss = FindViewById<EditText>(Resource.Id.NewOrderStopLossPipsEditText);
            var takeProfit = FindViewById<EditText>(Resource.Id.NewOrderTakeProfitPipsEditText);
            // The buy and sell checkboxes both bind two-way to the single TradeSide, each with its
            // own side as the converter parameter. Volume, stop loss and take profit text go
            // through DecimalToStringConverter. Each error binding reads its own key from its
            // Errors dictionary: a null dictionary or an empty message clears the field's Error,
            // and any other message is shown. For example, Errors["PipsValue"] equal to "" clears
            // the stop loss error. The stop loss options are bound last, from the same view.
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
                      .BindProperty(stopLoss, v => v.Text, vm => vm.StopLossViewModel.PipsValue, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(stopLoss, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["PipsValue"]) ? null : errors["PipsValue"], vm => vm.StopLossViewModel.Errors)
                      .BindProperty(FindViewById<CheckBox>(Resource.Id.NewOrderTakeProfitCheckBox), v => v.Checked, vm => vm.TakeProfitViewModel.IsEnabled, BindingMode.TwoWay)
                      .BindProperty(takeProfit, v => v.Text, vm => vm.TakeProfitViewModel.PipsValue, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(takeProfit, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["PipsValue"]) ? null : errors["PipsValue"], vm => vm.TakeProfitViewModel.Errors)
                      .BindProperty(FindViewById<EditText>(Resource.Id.NewOrderCommentEditText), v => v.Text, vm => vm.Comment, BindingMode.TwoWay)
                      .BindText(FindViewById<Button>(Resource.Id.NewOrderPlaceButton), vm => vm.CreateOrderButtonTitle)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.NewOrderPlaceButton), vm => vm.PlaceOrderCommand)
                      .BindStopLossOptions(view, vm => vm.StopLossViewModel, vm => vm.StopLossViewModel.IsGuaranteedStopLoss, vm => vm.StopLossViewModel.GuaranteedStopLossStateViewModel.Value);
        }
    }

    /// <summary>The market order form.</summary>
    public class NewMarketOrderTabView : NewOrderTabViewBase<INewMarketOrderTabViewModel>
    {
        /// <summary>
        /// Uses its own layout, which has no entry price or expiry widgets.
        /// </summary>
        protected override int LayoutId => Resource.Layout.new_market_order_tab;
    }

    /// <summary>The limit order form: the order form with the entry price (its error and distance) and expiry.</summary>
    public class NewLimitOrderTabView : NewOrderTabViewBase<INewLimitPendingOrderTabViewModel>
    {
        /// <summary>
        /// Shares new_pending_order_tab with the stop form. Unlike the stop form, the limit form
        /// does not bind the entry trigger button.
        /// </summary>
        protected override int LayoutId => Resource.Layout.new_pending_order_tab;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<INewLimitPendingOrderTabViewModel>, INewLimitPendingOrderTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Looked up once because it is bound for both its price and its error.
            var price = view.FindViewById<EditText>(Resource.Id.NewOrderEntryPriceEditText);
            // The expiry text uses ExpiryText, so an unset date shows nothing, and it is visible
            // only while expiry is enabled. BindOrderExpiry then binds the date, time, time zone
            // and duration widgets under the same ExpiryViewModel.
            bindingSet.BindProperty(price, v => v.Text, vm => vm.EntryPriceViewModel.Price, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(price, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Price"]) ? null : errors["Price"], vm => vm.EntryPriceViewModel.Errors)
                      .BindOneWay(view.FindViewById<TextView>(Resource.Id.NewOrderEntryDistanceTextView), (v, d) => v.Text = d?.ToString(), vm => vm.EntryPriceViewModel.Distance.Value)
                      .BindProperty(view.FindViewById<CheckBox>(Resource.Id.NewOrderExpiryCheckBox), v => v.Checked, vm => vm.ExpiryViewModel.IsEnabled, BindingMode.TwoWay)
                      .BindOneWay(view.FindViewById<TextView>(Resource.Id.NewOrderExpiryTextView), (v, time) => v.Text = OrderExpiryBindings.ExpiryText(time), vm => vm.ExpiryViewModel.ExpiryDateTime)
                      .BindVisibility(view.FindViewById<TextView>(Resource.Id.NewOrderExpiryTextView), vm => vm.ExpiryViewModel.IsEnabled)
                      .BindOrderExpiry(view, vm => vm.ExpiryViewModel);
        }
    }

    /// <summary>The stop order form: the order form with the entry price, its trigger side and expiry.</summary>
    public class NewStopOrderTabView : NewOrderTabViewBase<INewStopPendingOrderTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.new_pending_order_tab;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<INewStopPendingOrderTabViewModel>, INewStopPendingOrderTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var price = view.FindViewById<EditText>(Resource.Id.NewOrderEntryPriceEditText);
            // The entry trigger side is bound first; the rest of the chain matches the limit form.
            bindingSet.BindEntryTriggerMethod(view, vm => vm.EntryPriceViewModel)
                      .BindProperty(price, v => v.Text, vm => vm.EntryPriceViewModel.Price, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(price, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Price"]) ? null : errors["Price"], vm => vm.EntryPriceViewModel.Errors)
                      .BindOneWay(view.FindViewById<TextView>(Resource.Id.NewOrderEntryDistanceTextView), (v, d) => v.Text = d?.ToString(), vm => vm.EntryPriceViewModel.Distance.Value)
                      .BindProperty(view.FindViewById<CheckBox>(Resource.Id.NewOrderExpiryCheckBox), v => v.Checked, vm => vm.ExpiryViewModel.IsEnabled, BindingMode.TwoWay)
                      .BindOneWay(view.FindViewById<TextView>(Resource.Id.NewOrderExpiryTextView), (v, time) => v.Text = OrderExpiryBindings.ExpiryText(time), vm => vm.ExpiryViewModel.ExpiryDateTime)
                      .BindVisibility(view.FindViewById<TextView>(Resource.Id.NewOrderExpiryTextView), vm => vm.ExpiryViewModel.IsEnabled)
                      .BindOrderExpiry(view, vm => vm.ExpiryViewModel);
        }
    }

    /// <summary>The stop-limit order form: the order form with the entry price, its trigger side, expiry and limit range.</summary>
    public class NewStopLimitOrderTabView : NewOrderTabViewBase<INewStopLimitPendingOrderTabViewModel>
    {
        /// <summary>
        /// The stop-limit form has its own layout, which has a limit range field.
        /// </summary>
        protected override int LayoutId => Resource.Layout.new_stop_limit_order_tab;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<INewStopLimitPendingOrderTabViewModel>, INewStopLimitPendingOrderTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var price = view.FindViewById<EditText>(Resource.Id.NewOrderEntryPriceEditText);
            bindingSet.BindEntryTriggerMethod(view, vm => vm.EntryPriceViewModel)
                      .BindProperty(price, v => v.Text, vm => vm.EntryPriceViewModel.Price, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(price, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Price"]) ? null : errors["Price"], vm => vm.EntryPriceViewModel.Errors)
                      .BindOneWay(view.FindViewById<TextView>(Resource.Id.NewOrderEntryDistanceTextView), (v, d) => v.Text = d?.ToString(), vm => vm.EntryPriceViewModel.Distance.Value)
                      .BindProperty(view.FindViewById<CheckBox>(Resource.Id.NewOrderExpiryCheckBox), v => v.Checked, vm => vm.ExpiryViewModel.IsEnabled, BindingMode.TwoWay)
                      .BindOneWay(view.FindViewById<TextView>(Resource.Id.NewOrderExpiryTextView), (v, time) => v.Text = OrderExpiryBindings.ExpiryText(time), vm => vm.ExpiryViewModel.ExpiryDateTime)
                      .BindVisibility(view.FindViewById<TextView>(Resource.Id.NewOrderExpiryTextView), vm => vm.ExpiryViewModel.IsEnabled)
                      .BindOrderExpiry(view, vm => vm.ExpiryViewModel);
            // Limit range is bound two-way through the same decimal converter and has no error
            // binding.
            bindingSet.BindProperty(view.FindViewById<EditText>(Resource.Id.NewOrderLimitRangeEditText), v => v.Text, vm => vm.LimitRange, BindingMode.TwoWay, DecimalToStringConverter.Instance);
        }
    }

    /// <summary>
    /// A pending order's expiry (widget_order_expiry, shown while expiry is on): its date and time in the user's time,
    /// each with its error, the user's time zone and the time left.
    /// </summary>
    public static class OrderExpiryBindings
    {
        /// <summary>The expiry's date and time, or nothing while no date is set (Date's default is the year 1).</summary>
        public static string ExpiryText(DateTime time) => time.Date == DateTime.MinValue ? null : time.ToString("g");

        /// <summary>
        /// Every path built by Of reuses expiry's own parameter, so the rebuilt body refers only to
        /// a parameter that the new lambda declares.
        /// </summary>
        public static BindingDescriptionSet<TOwner, TSource> BindOrderExpiry<TOwner, TSource>(this BindingDescriptionSet<TOwner, TSource> set, View view,
            Expression<Func<TSource, IPendingOrderExpiryViewModel>> expiry) where TOwner : class, IMvxBindingContextOwner
        {
            // vm => vm.ExpiryViewModel and e => e.Date make vm => vm.ExpiryViewModel.Date.
            Expression<Func<TSource, T>> Of<T>(Expression<Func<IPendingOrderExpiryViewModel, T>> member) =>
                Expression.Lambda<Func<TSource, T>>(new ParameterReplacer(member.Parameters[0], expiry.Body).Visit(member.Body), expiry.Parameters);

            // Date and time are each bound twice, once for the value and once for the error, so
            // they are looked up once.
            var date = view.FindViewById<EditText>(Resource.Id.OrderExpiry_DateEditText);
            var time = view.FindViewById<EditText>(Resource.Id.OrderExpiry_TimeEditText);
            // The date and time errors both come from the one Errors dictionary, under the keys
            // "Date" and "Time", so each field shows only its own message.
            return set.BindVisibility(view.FindViewById<View>(Resource.Id.OrderExpiry_Panel), Of(e => e.IsEnabled))
                      .BindProperty(date, v => v.Text, Of(e => e.Date), BindingMode.TwoWay, DateTextConverter.Instance)
                      .BindOneWay(date, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Date"]) ? null : errors["Date"], Of(e => e.Errors))
                      .BindProperty(time, v => v.Text, Of(e => e.Time), BindingMode.TwoWay, TimeTextConverter.Instance)
                      .BindOneWay(time, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Time"]) ? null : errors["Time"], Of(e => e.Errors))
                      .BindText(view.FindViewById<TextView>(Resource.Id.OrderExpiry_TimeZoneTextView), Of(e => e.CurrentTimeZone))
                      .BindText(view.FindViewById<TextView>(Resource.Id.OrderExpiry_DurationTextView), Of(e => e.Duration.Value));
        }

        /// <summary>Puts an expression (a path to a card) in place of a lambda's parameter.</summary>
        internal sealed class ParameterReplacer : ExpressionVisitor
        {
            /// <summary>
            /// The lambda parameter to find, matched by reference.
            /// </summary>
            private readonly ParameterExpression _parameter;
            /// <summary>
            /// What takes the parameter's place, usually the body of the path lambda given by the
            /// caller.
            /// </summary>
            private readonly Expression _replacement;

            public ParameterReplacer(ParameterExpression parameter, Expression replacement)
            {
                _parameter = parameter;
                _replacement = replacement;
            }

            /// <summary>
            /// Only that exact parameter object is replaced; other parameters, such as those of
            /// lambdas nested inside the body, stay as they are.
            /// </summary>
            protected override Expression VisitParameter(ParameterExpression node) => node == _parameter ? _replacement : node;
        }

        /// <summary>
        /// A date typed as year-month-day (the plain form of the date picker), in the user's time (kind Local, as the app
        /// keeps user times); text that is no date leaves the date as it is.
        /// </summary>
        internal sealed class DateTextConverter : IValueConverter
        {
            /// <summary>
            /// One shared instance; the converter keeps no state.
            /// </summary>
            public static readonly DateTextConverter Instance = new DateTextConverter();

            /// <summary>
            /// The default date shows as empty text; any other date shows as year-month-day in
            /// invariant culture, whatever the device locale.
            /// </summary>
            public object Convert(object value, object parameter) =>
                value is DateTime date && date != default ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : string.Empty;

            /// <summary>
            /// Text that fails to parse, including null, gives DoNothing and the bound date stays
            /// unchanged. The parsed date's kind is set to Local without moving its ticks.
            /// </summary>
            public object ConvertBack(object value, object parameter) =>
                DateTime.TryParseExact(value as string, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                    ? DateTime.SpecifyKind(date, DateTimeKind.Local)
                    : BindingConstant.DoNothing;
        }

        /// <summary>A time of day typed as hours:minutes (the plain form of the time picker); text that is no time leaves the time as it is.</summary>
        private sealed class TimeTextConverter : IValueConverter
        {
            /// <summary>
            /// One shared instance; the converter keeps no state.
            /// </summary>
            public static readonly TimeTextConverter Instance = new TimeTextConverter();

            /// <summary>
            /// Shows hours and minutes with two digits each, so nine hours and five minutes gives
            /// "09:05". Anything other than a TimeSpan shows as empty text.
            /// </summary>
            public object Convert(object value, object parameter) => value is TimeSpan time ? time.ToString(@"hh\:mm", CultureInfo.InvariantCulture) : string.Empty;

            /// <summary>
            /// "9:05" gives nine hours and five minutes. Text that does not parse, and any value of
            /// a whole day or more, gives DoNothing, so the bound time keeps its value.
            /// </summary>
            public object ConvertBack(object value, object parameter) =>
                TimeSpan.TryParseExact(value as string, @"h\:mm", CultureInfo.InvariantCulture, out var time) && time < TimeSpan.FromDays(1) ? time : BindingConstant.DoNothing;
        }
    }
}
