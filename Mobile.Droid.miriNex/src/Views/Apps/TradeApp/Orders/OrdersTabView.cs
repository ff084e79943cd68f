/*
 * Lists pending orders in a recycler view, with a count, an empty-state text, a cancel-all button
 * and an action button. The tab fragment registers a creator so every row gets an OrderViewHolder,
 * then binds the list to Items. Each holder binds its own row. The row's cancel button runs that
 * order's cancel command, and a tap anywhere else on the row runs its modify command.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    /// <summary>
    /// The orders tab (the trade app's and a symbol's): the pending orders, cancel all and the new-order button.
    /// A tap on an order opens modify order.
    /// </summary>
    public class OrdersTabView : TabFragment<IOrdersTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.orders_tab;

        private TextView CountTextView => FindViewById<TextView>(Resource.Id.OrdersCountTextView);
        private TextView EmptyTextView => FindViewById<TextView>(Resource.Id.OrdersEmptyTextView);
        private Button CancelAllButton => FindViewById<Button>(Resource.Id.OrdersCancelAllButton);
        private Button ActionButton => FindViewById<Button>(Resource.Id.OrdersActionButton);
        private DecoratedRecyclerView OrdersRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.OrdersRecyclerView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IOrdersTabViewModel>, IOrdersTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // This list has only one row type, so a plain creator is enough here, with no template
            // selector.
            OrdersRecyclerView.SetViewHolderCreator((itemView, context) => new OrderViewHolder(itemView, context));

            bindingSet.BindOneWay(CountTextView, (v, count) => v.Text = count.ToString(), vm => vm.OrdersCount)
                      .BindVisibility(EmptyTextView, vm => vm.IsListEmpty)
                      .BindVisibility(CancelAllButton, vm => vm.IsCancelAllVisible)
                      .BindClickAndEnability(CancelAllButton, vm => vm.CancelAllCommand)
                      .BindOneWay(ActionButton, (v, c) => v.Text = c?.GetCaption(), vm => vm.ActionButtonCommand)
                      .BindClickAndEnability(ActionButton, vm => vm.ActionButtonCommand.Command)
                      .BindItemsSource(OrdersRecyclerView, vm => vm.Items);
        }
    }

    /// <summary>A pending order: symbol, side and type, size and distance, and cancel.</summary>
    public class OrderViewHolder : BaseRecyclerViewHolder<IOrderViewModel>
    {
        public OrderViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView SymbolTextView => FindViewById<TextView>(Resource.Id.OrderSymbolTextView);
        private TextView TypeTextView => FindViewById<TextView>(Resource.Id.OrderTypeTextView);
        private TextView SizeTextView => FindViewById<TextView>(Resource.Id.OrderSizeTextView);
        private TextView DistanceTextView => FindViewById<TextView>(Resource.Id.OrderDistanceTextView);
        private Button CancelButton => FindViewById<Button>(Resource.Id.OrderCancelButton);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IOrderViewModel>, IOrderViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(SymbolTextView, vm => vm.SymbolName)
                      .BindOneWay(TypeTextView, (v, t) => v.Text = t.TradeSide + " " + t.OrderType, vm => vm.TradeSideAndOrderType)
                      .BindText(SizeTextView, vm => vm.FormattedSize.Value)
                      .BindOneWay(DistanceTextView, (v, distance) => v.Text = distance?.ToString(), vm => vm.Distance)
                      .BindClickAndEnability(CancelButton, vm => vm.CancelOrderSingleTapCommand)
                      .BindClick(view, vm => vm.ModifyPendingOrderCommand);
        }
    }
}
