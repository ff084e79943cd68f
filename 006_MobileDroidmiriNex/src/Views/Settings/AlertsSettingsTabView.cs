using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.Droid.miriNex.Views.Settings
{
    /// <summary>Alerts settings: the e-mail the alerts go to and the trading account they are set for (a tap picks another).</summary>
    public class AlertsSettingsTabView : TabFragment<IAlertsSettingsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.settings_alerts_tab;

        private TextView EmailText => FindViewById<TextView>(Resource.Id.AlertsSettings_EmailText);
        private Button AccountButton => FindViewById<Button>(Resource.Id.AlertsSettings_AccountButton);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IAlertsSettingsTabViewModel>, IAlertsSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(EmailText, vm => vm.MiriNexIdEmail)
                      .BindText(AccountButton, vm => vm.CurrentTradeAccountNotificationsSettings.TradeAccountsViewModel.CurrentAccount.TitleWithBrokerName)
                      .BindClick(AccountButton, vm => vm.CurrentTradeAccountNotificationsSettings.TradeAccountsViewModel.SelectAccountCommand);
        }
    }
}
