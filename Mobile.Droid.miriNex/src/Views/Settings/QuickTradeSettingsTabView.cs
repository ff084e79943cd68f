/*
 * Settings tab fragment that inflates settings_quick_trade_tab and binds it to
 * IGenericQuickTradeSettingsTabViewModel. It shows the broker name, and the quick trade check box
 * is visible only when that mode is allowed. It also covers the market range from the nested
 * MarketRangeViewModel: its check box, its value field with a converter, the value's validation
 * error, and the field's visibility.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Settings.QuickTrade;

namespace Mobile.Droid.miriNex.Views.Settings
{
    /// <summary>Quick trade settings: the broker, quick trade on or off, and the market range (on or off) and its value.</summary>
    public class QuickTradeSettingsTabView : TabFragment<IGenericQuickTradeSettingsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.settings_quick_trade_tab;

        private TextView BrokerText => FindViewById<TextView>(Resource.Id.QuickTradeSettings_BrokerText);
        private CheckBox QuickTradeCheckBox => FindViewById<CheckBox>(Resource.Id.QuickTradeSettings_QuickTradeCheckBox);
        private CheckBox MarketRangeCheckBox => FindViewById<CheckBox>(Resource.Id.QuickTradeSettings_MarketRangeCheckBox);
        private EditText MarketRangeText => FindViewById<EditText>(Resource.Id.QuickTradeSettings_MarketRangeText);

        /// <summary>
        /// The quick trade box is the only control given text here; the market range box gets none
        /// in this view.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            QuickTradeCheckBox.Text = MobileStrings.QuickTrade;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IGenericQuickTradeSettingsTabViewModel>, IGenericQuickTradeSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The market range value passes through DecimalToStringConverter.Instance in both
            // directions. The error binding sets the field's Error to errors["Value"], or to null
            // when Errors is null or that entry is empty; for Android, null clears the error mark.
            // For example, a "Value" entry of "Too large" shows that text. The field's visibility
            // follows IsEnabled, the same property the market range box edits.
            bindingSet.BindText(BrokerText, vm => vm.BrokerName)
                      .BindVisibility(QuickTradeCheckBox, vm => vm.IsQuickTradeModeAllowed)
                      .BindCheckedTwoWay(QuickTradeCheckBox, vm => vm.IsQuickTradeModeEnabled)
                      .BindVisibility(MarketRangeCheckBox, vm => vm.MarketRangeViewModel.IsAvailable)
                      .BindCheckedTwoWay(MarketRangeCheckBox, vm => vm.MarketRangeViewModel.IsEnabled)
                      .BindProperty(MarketRangeText, v => v.Text, vm => vm.MarketRangeViewModel.Value, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindOneWay(MarketRangeText, (v, errors) => v.Error = string.IsNullOrEmpty(errors?["Value"]) ? null : errors["Value"], vm => vm.MarketRangeViewModel.Errors)
                      .BindVisibility(MarketRangeText, vm => vm.MarketRangeViewModel.IsEnabled);
        }
    }
}
