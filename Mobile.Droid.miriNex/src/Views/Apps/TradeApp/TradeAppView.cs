/*
 * Shows the trade app frame, with its tabs from the tabbed base class, and binds a single account
 * button to the linked accounts selector.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Widgets.Tabs;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp
{
    /// <summary>The trade app: the current trading account (a tap picks another) over the trade tabs.</summary>
    public class TradeAppView : BaseFullScreenTabbedFragment<ITradeAppViewModel>
    {
        protected override int LayoutId => Resource.Layout.trade_app;

        private Button AccountButton => FindViewById<Button>(Resource.Id.TradeApp_AccountButton);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ITradeAppViewModel>, ITradeAppViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The same button shows the current account's title with the broker name and runs
            // SelectAccountCommand when tapped.
            bindingSet.BindText(AccountButton, vm => vm.LinkedAccountsSelectorViewModel.CurrentAccount.TitleWithBrokerName)
                      .BindClick(AccountButton, vm => vm.LinkedAccountsSelectorViewModel.SelectAccountCommand);
        }
    }
}
