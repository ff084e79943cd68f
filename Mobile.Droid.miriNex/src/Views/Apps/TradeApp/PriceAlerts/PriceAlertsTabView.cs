using System;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Controls.ActionButton;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts
{
    /// <summary>The price alerts tab (the trade app's and a symbol's): the alerts, cancel all and the new-alert button.</summary>
    public class PriceAlertsTabView : TabFragment<IPriceAlertsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.price_alerts_tab;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IPriceAlertsTabViewModel>, IPriceAlertsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            BindAlerts(view, bindingSet, vm => vm.ListViewModel);
        }

        /// <summary>
        /// A screen of this layout (this tab, the chart's alerts screen): the alerts of the list that <paramref name="list"/>
        /// reaches from its view model, cancel all and the new-alert button.
        /// </summary>
        internal static void BindAlerts<TViewModel>(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet,
            Expression<Func<TViewModel, IPriceAlertsListViewModel>> list) where TViewModel : IActionButtonOwner
        {
            Expression<Func<TViewModel, T>> Of<T>(Expression<Func<IPriceAlertsListViewModel, T>> member) =>
                Expression.Lambda<Func<TViewModel, T>>(Expression.Property(list.Body, ((MemberExpression)member.Body).Member.Name), list.Parameters);
            var cancelAllButton = view.FindViewById<Button>(Resource.Id.PriceAlertsCancelAllButton);
            var actionButton = view.FindViewById<Button>(Resource.Id.PriceAlertsActionButton);
            var alertsRecyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.PriceAlertsRecyclerView);
            alertsRecyclerView.SetViewHolderCreator((itemView, context) => new PriceAlertViewHolder(itemView, context));

            bindingSet.BindVisibility(view.FindViewById<TextView>(Resource.Id.PriceAlertsEmptyTextView), Of(l => l.IsListEmpty))
                      .BindVisibility(cancelAllButton, Of(l => l.IsCancelAllVisible))
                      .BindClickAndEnability(cancelAllButton, Of(l => l.CancelAllCommand))
                      .BindOneWay(actionButton, (v, c) => v.Text = c?.GetCaption(), vm => vm.ActionButtonCommand)
                      .BindClickAndEnability(actionButton, vm => vm.ActionButtonCommand.Command)
                      .BindItemsSource(alertsRecyclerView, Of(l => l.Items));
        }
    }

    /// <summary>The chart's price alerts screen (a drawing's Alerts): the chart symbol's alerts, as the Price alerts tab lists them.</summary>
    public class ChartPriceAlertsView : BaseFullScreenFragment<IChartPriceAlertsViewModel>
    {
        protected override int LayoutId => Resource.Layout.price_alerts_tab;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IChartPriceAlertsViewModel>, IChartPriceAlertsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            PriceAlertsTabView.BindAlerts(view, bindingSet, vm => vm.ListViewModel);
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
