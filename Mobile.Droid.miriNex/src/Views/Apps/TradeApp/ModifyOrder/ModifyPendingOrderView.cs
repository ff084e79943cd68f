/*
 * Binds the screen for changing a pending order. Most numeric fields follow one pattern: the value
 * is two-way through DecimalToStringConverter, and the error is one-way from an Errors dictionary
 * keyed by the property's name. The stop loss, take profit and expiry check boxes write IsEnabled
 * two-way. The entry trigger, the stop loss options and the expiry are wired by helper extensions
 * that receive the root view. The modify and cancel buttons take their click and enabled state
 * from their commands.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.CreateOrder;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.ModifyOrder
{
    /// <summary>
    /// Modify a pending order: its volume and entry price (each with its error, the price with its trigger side), its stop
    /// loss and take profit in pips (each with its error, the stop loss with its options), a stop limit order's limit range
    /// (with its error), its expiry, modify and cancel the order.
    /// </summary>
    public class ModifyPendingOrderView : BaseFullScreenFragment<IModifyPendingOrderViewModel>
    {
        protected override int LayoutId => Resource.Layout.modify_pending_order;

        /// <summary>
        /// The expiry check box gets its label from MobileStrings.ExpirationDate here, after the
        /// base localization runs.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            FindViewById<CheckBox>(Resource.Id.ModifyOrderExpiryCheckBox).Text = MobileStrings.ExpirationDate;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IModifyPendingOrderViewModel>, IModifyPendingOrderViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Each edit box is looked up once and used for both its value binding and its error
            // binding.
            var volume = FindViewById<EditText>(Resource.Id.ModifyOrderVolumeEditText);
            var price = FindViewById<EditText>(Resource.Id.ModifyOrderEntryPriceEditText);
            var stopLoss = FindViewById<EditText>(Resource.Id.ModifyOrderStopLossPipsEditText);
            var takeProfit = FindViewById<EditText>(Resource.Id.ModifyOrderTakeProfitPipsEditText);
            var limitRange = FindViewById<EditText>(Resource.Id.ModifyOrderLimitRangeEditText);
            // Each error binding reads its own key: "Value", "Price" and "PipsValue" from the
            // child view models' Errors, and "LimitRange" from the page's own Errors. A null
            // dictionary or an empty message clears the error. For example, a non-empty
            // Errors["PipsValue"] on StopLossViewModel marks only the stop loss box. The limit
            // range box shows only while HasLimitRange is true.
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.ModifyOrderTitleTextView), vm => vm.Title)
                      .BindProperty(volume, v => v.Text, vm => vm.SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Value, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(volume, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Value"]) ? null : errors["Value"],
                                  vm => vm.SizeViewModelWithDescription.SizeViewModel.SizeValuesViewModel.Errors)
                      .BindProperty(price, v => v.Text, vm => vm.EntryPriceViewModel.Price, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(price, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Price"]) ? null : errors["Price"], vm => vm.EntryPriceViewModel.Errors)
                      .BindEntryTriggerMethod(view, vm => vm.EntryPriceViewModel)
                      .BindProperty(FindViewById<CheckBox>(Resource.Id.ModifyOrderStopLossCheckBox), v => v.Checked, vm => vm.StopLossViewModel.IsEnabled, BindingMode.TwoWay)
                      .BindProperty(stopLoss, v => v.Text, vm => vm.StopLossViewModel.PipsValue, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(stopLoss, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["PipsValue"]) ? null : errors["PipsValue"], vm => vm.StopLossViewModel.Errors)
                      .BindStopLossOptions(view, vm => vm.StopLossViewModel, vm => vm.StopLossViewModel.IsGuaranteedStopLoss, vm => vm.StopLossViewModel.GuaranteedStopLossStateViewModel.Value)
                      .BindProperty(FindViewById<CheckBox>(Resource.Id.ModifyOrderTakeProfitCheckBox), v => v.Checked, vm => vm.TakeProfitViewModel.IsEnabled, BindingMode.TwoWay)
                      .BindProperty(takeProfit, v => v.Text, vm => vm.TakeProfitViewModel.PipsValue, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(takeProfit, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["PipsValue"]) ? null : errors["PipsValue"], vm => vm.TakeProfitViewModel.Errors)
                      .BindVisibility(limitRange, vm => vm.HasLimitRange)
                      .BindProperty(limitRange, v => v.Text, vm => vm.LimitRange, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(limitRange, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["LimitRange"]) ? null : errors["LimitRange"], vm => vm.Errors)
                      .BindProperty(FindViewById<CheckBox>(Resource.Id.ModifyOrderExpiryCheckBox), v => v.Checked, vm => vm.ExpiryViewModel.IsEnabled, BindingMode.TwoWay)
                      .BindOrderExpiry(view, vm => vm.ExpiryViewModel)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.ModifyOrderModifyButton), vm => vm.ModifyCommand)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.ModifyOrderCancelButton), vm => vm.CancelCommand);
        }
    }
}
