using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts
{
    /// <summary>The price alerts tab (the trade app's and a symbol's): the alerts, cancel all and the new-alert button.</summary>
    public class PriceAlertsTabView : TabFragment<IPriceAlertsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.price_alerts_tab;

        private TextView EmptyTextView => FindViewById<TextView>(Resource.Id.PriceAlertsEmptyTextView);
        private Button CancelAllButton => FindViewById<Button>(Resource.Id.PriceAlertsCancelAllButton);
        private Button ActionButton => FindViewById<Button>(Resource.Id.PriceAlertsActionButton);
        private DecoratedRecyclerView AlertsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.PriceAlertsRecyclerView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IPriceAlertsTabViewModel>, IPriceAlertsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            AlertsRecyclerView.SetViewHolderCreator((itemView, context) => new PriceAlertViewHolder(itemView, context));

            bindingSet.BindVisibility(EmptyTextView, vm => vm.ListViewModel.IsListEmpty)
                      .BindVisibility(CancelAllButton, vm => vm.ListViewModel.IsCancelAllVisible)
                      .BindClickAndEnability(CancelAllButton, vm => vm.ListViewModel.CancelAllCommand)
                      .BindOneWay(ActionButton, (v, c) => v.Text = c?.GetCaption(), vm => vm.ActionButtonCommand)
                      .BindClickAndEnability(ActionButton, vm => vm.ActionButtonCommand.Command)
                      .BindItemsSource(AlertsRecyclerView, vm => vm.ListViewModel.Items);
        }
    }

    /// <summary>A price alert: symbol, condition and price, and cancel; a tap selects its symbol.</summary>
    public class PriceAlertViewHolder : BaseRecyclerViewHolder<IPriceAlertViewModel>
    {
        public PriceAlertViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IPriceAlertViewModel>, IPriceAlertViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.PriceAlertSymbolTextView), vm => vm.SymbolName)
                      .BindText(FindViewById<TextView>(Resource.Id.PriceAlertConditionTextView), vm => vm.ConditionString)
                      .BindText(FindViewById<TextView>(Resource.Id.PriceAlertPriceTextView), vm => vm.PriceString)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.PriceAlertCancelButton), vm => vm.CancelPriceAlertCommand)
                      .BindClick(view, vm => vm.SelectSymbolCommand);
        }
    }
}
