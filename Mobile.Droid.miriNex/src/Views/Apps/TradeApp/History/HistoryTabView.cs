/*
 * Binds a history tab: the active filter's description, the realized P&L and a list of closing
 * deals. Each deal row is a DealViewHolder whose whole row opens the deal's details. The loading
 * state switches the progress bar between Visible and Gone directly rather than through
 * BindVisibility.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.History;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    /// <summary>
    /// The history tab (the trade app's and a symbol's): the filter in effect, the realized P&amp;L and the closing
    /// deals; a tap on a deal opens its details.
    /// </summary>
    public class HistoryTabView : TabFragment<IHistoryTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.history_tab;

        /// <summary>
        /// Each of these properties runs FindViewById on every access.
        /// </summary>
        private TextView FilterTextView => FindViewById<TextView>(Resource.Id.HistoryFilterDescriptionTextView);
        private TextView RealizedTextView => FindViewById<TextView>(Resource.Id.HistoryRealizedPnLTextView);
        private View ProgressBar => FindViewById<View>(Resource.Id.HistoryProgressBar);
        private DecoratedRecyclerView DealsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.HistoryDealsRecyclerView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IHistoryTabViewModel>, IHistoryTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The row factory is set before the Items binding below gives this list any items.
            DealsRecyclerView.SetViewHolderCreator((itemView, context) => new DealViewHolder(itemView, context));

            // RealizedPL.Value is shown with its plain ToString(), so any formatting comes from
            // that type. The progress bar uses Gone rather than Invisible, so it takes no space
            // while idle.
            bindingSet.BindText(FilterTextView, vm => vm.FilterDescriptionString)
                      .BindOneWay(RealizedTextView, (v, pnl) => v.Text = pnl.ToString(), vm => vm.RealizedPL.Value)
                      .BindOneWay(ProgressBar, (v, loading) => v.Visibility = loading ? ViewStates.Visible : ViewStates.Gone, vm => vm.LoadingStatusViewModel.IsLoading)
                      .BindItemsSource(DealsRecyclerView, vm => vm.Items);
        }
    }

    /// <summary>A closing deal: symbol, side, size, net P&amp;L and closing time.</summary>
    public class DealViewHolder : BaseRecyclerViewHolder<IDealViewModel>
    {
        /// <summary>
        /// Only passes its arguments to the base; the wiring is in CreateBindings.
        /// </summary>
        public DealViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView SymbolTextView => FindViewById<TextView>(Resource.Id.DealSymbolTextView);
        private TextView SideTextView => FindViewById<TextView>(Resource.Id.DealSideTextView);
        private TextView SizeTextView => FindViewById<TextView>(Resource.Id.DealSizeTextView);
        private TextView NetPnLTextView => FindViewById<TextView>(Resource.Id.DealNetPnLTextView);
        private TextView ClosingTimeTextView => FindViewById<TextView>(Resource.Id.DealClosingTimeTextView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IDealViewModel>, IDealViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Side and NetPL are shown with ToString(), while size and closing time come from the
            // ready-made Value texts. The click is bound to the whole row view, so a tap anywhere
            // on it runs ShowDealDetailsCommand.
            bindingSet.BindText(SymbolTextView, vm => vm.SymbolName)
                      .BindOneWay(SideTextView, (v, side) => v.Text = side.ToString(), vm => vm.Side)
                      .BindText(SizeTextView, vm => vm.FormattedSize.Value)
                      .BindOneWay(NetPnLTextView, (v, pnl) => v.Text = pnl.ToString(), vm => vm.NetPL)
                      .BindText(ClosingTimeTextView, vm => vm.ClosingTime.Value)
                      .BindClick(view, vm => vm.ShowDealDetailsCommand);
        }
    }
}
