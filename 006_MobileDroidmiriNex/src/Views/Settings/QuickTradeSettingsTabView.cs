using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Settings.QuickTrade;

namespace Mobile.Droid.miriNex.Views.Settings
{
    /// <summary>Quick trade settings: the broker, and the market range (on or off) and its value.</summary>
    public class QuickTradeSettingsTabView : TabFragment<IGenericQuickTradeSettingsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.settings_quick_trade_tab;

        private TextView BrokerText => FindViewById<TextView>(Resource.Id.QuickTradeSettings_BrokerText);
        private CheckBox MarketRangeCheckBox => FindViewById<CheckBox>(Resource.Id.QuickTradeSettings_MarketRangeCheckBox);
        private TextView MarketRangeText => FindViewById<TextView>(Resource.Id.QuickTradeSettings_MarketRangeText);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IGenericQuickTradeSettingsTabViewModel>, IGenericQuickTradeSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(BrokerText, vm => vm.BrokerName)
                      .BindVisibility(MarketRangeCheckBox, vm => vm.MarketRangeViewModel.IsAvailable)
                      .BindCheckedTwoWay(MarketRangeCheckBox, vm => vm.MarketRangeViewModel.IsEnabled)
                      .BindOneWay(MarketRangeText, (v, value) => v.Text = value.ToString(System.Globalization.CultureInfo.CurrentCulture), vm => vm.MarketRangeViewModel.Value)
                      .BindVisibility(MarketRangeText, vm => vm.MarketRangeViewModel.IsEnabled);
        }
    }
}
