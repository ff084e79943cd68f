/*
 * Shows open positions either as a flat list or as expandable groups, with a count, an empty-state
 * text, a close-positions button and an action button. Both recycler views are bound all the time,
 * and IsShowingAggregatedPositions decides which one is visible. The grouped list uses a template
 * selector keyed by view-model type, so group rows get AggregatedPositionViewHolder and the
 * positions inside them get PositionViewHolder. Both holders inflate the same position_item layout
 * and differ only in their bindings.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    /// <summary>
    /// The positions tab (the trade app's and a symbol's): the open positions with their P&amp;L, close all and
    /// the new-order button. A tap on a position opens modify position. Aggregated, a row per symbol and side with its
    /// totals, which a tap opens to its positions.
    /// </summary>
    public class PositionsTabView : TabFragment<IPositionsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.positions_tab;

        private TextView CountTextView => FindViewById<TextView>(Resource.Id.PositionsCountTextView);
        private TextView EmptyTextView => FindViewById<TextView>(Resource.Id.PositionsEmptyTextView);
        private Button ClosePositionsButton => FindViewById<Button>(Resource.Id.PositionsCloseAllButton);
        private Button ActionButton => FindViewById<Button>(Resource.Id.PositionsActionButton);
        private DecoratedRecyclerView PositionsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.PositionsRecyclerView);
        /// <summary>
        /// The grouped list uses the expandable recycler, which takes an expandable items source
        /// rather than a plain one.
        /// </summary>
        private DecoratedExpandableRecyclerView AggregatedPositionsRecyclerView => FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.PositionsAggregatedRecyclerView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IPositionsTabViewModel>, IPositionsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Rows in the flat list are always PositionViewHolder.
            PositionsRecyclerView.SetViewHolderCreator((itemView, context) => new PositionViewHolder(itemView, context));

            // The action button binds a null-safe caption from the wrapper and click from its
            // inner Command, as in the orders tab.
            bindingSet.BindOneWay(CountTextView, (v, count) => v.Text = count.ToString(), vm => vm.PositionsCount)
                      .BindVisibility(EmptyTextView, vm => vm.IsListEmpty)
                      .BindVisibility(ClosePositionsButton, vm => vm.IsClosePositionsCommandVisible)
                      .BindClickAndEnability(ClosePositionsButton, vm => vm.ClosePositionsCommand)
                      .BindOneWay(ActionButton, (v, c) => v.Text = c?.GetCaption(), vm => vm.ActionButtonCommand)
                      .BindClickAndEnability(ActionButton, vm => vm.ActionButtonCommand.Command)
                      .BindItemsSource(PositionsRecyclerView, vm => vm.Positions);
            // The grouped-list bindings are added to the same binding set, after the flat-list
            // bindings.
            CreateAggregatedBindings(bindingSet);
        }

        private void CreateAggregatedBindings(BindingDescriptionSet<BaseFragment<IPositionsTabViewModel>, IPositionsTabViewModel> bindingSet)
        {
            // Rows are chosen by the item's view-model type. Aggregated items become group rows,
            // and the IPositionViewModel entry covers the positions shown inside a group. Both
            // entries name position_item, so the two row kinds share one layout.
            AggregatedPositionsRecyclerView.SetItemTemplateSelector(new TextRowTemplateSelector()
                .Row<IAggregatedPositionViewModel>(Resource.Layout.position_item, (itemView, context) => new AggregatedPositionViewHolder(itemView, context))
                .Row<IPositionViewModel>(Resource.Layout.position_item, (itemView, context) => new PositionViewHolder(itemView, context)));
            // Both lists follow one flag in opposite senses: BindInvertedVisibility on the flat
            // list and BindVisibility on the grouped one. Changing the flag therefore switches
            // between the two lists without rebinding either source.
            bindingSet.BindInvertedVisibility(PositionsRecyclerView, vm => vm.IsShowingAggregatedPositions)
                      .BindVisibility(AggregatedPositionsRecyclerView, vm => vm.IsShowingAggregatedPositions)
                      .BindExpandableItemsSource(AggregatedPositionsRecyclerView, vm => vm.AggregatedPositions);
        }
    }

    /// <summary>A symbol's positions on one side together: their total size, entry price and net P&amp;L, and close
    /// them all; a tap opens or closes the group.</summary>
    public class AggregatedPositionViewHolder : BaseRecyclerViewHolder<IAggregatedPositionViewModel>
    {
        public AggregatedPositionViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IAggregatedPositionViewModel>, IAggregatedPositionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The close button and the rest of the row are separate click targets: the button runs
            // CloseSingleTapCommand, and the row runs ToggleIsExpandedCommand.
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.PositionSymbolTextView), vm => vm.SymbolName)
                      .BindOneWay(FindViewById<TextView>(Resource.Id.PositionSideTextView), (v, side) => v.Text = side.ToString(), vm => vm.Side)
                      .BindText(FindViewById<TextView>(Resource.Id.PositionSizeTextView), vm => vm.FormattedSize.Value)
                      .BindOneWay(FindViewById<TextView>(Resource.Id.PositionPriceTextView), (v, price) => v.Text = price.ToString(), vm => vm.Price)
                      .BindText(FindViewById<TextView>(Resource.Id.PositionNetProfitTextView), vm => vm.NetProfit)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.PositionCloseButton), vm => vm.CloseSingleTapCommand)
                      .BindClick(view, vm => vm.ToggleIsExpandedCommand);
        }
    }

    /// <summary>An open position: symbol, side, size, entry price and net P&amp;L, and close.</summary>
    public class PositionViewHolder : BaseRecyclerViewHolder<IPositionViewModel>
    {
        public PositionViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView SymbolTextView => FindViewById<TextView>(Resource.Id.PositionSymbolTextView);
        private TextView SideTextView => FindViewById<TextView>(Resource.Id.PositionSideTextView);
        private TextView SizeTextView => FindViewById<TextView>(Resource.Id.PositionSizeTextView);
        private TextView PriceTextView => FindViewById<TextView>(Resource.Id.PositionPriceTextView);
        private TextView NetProfitTextView => FindViewById<TextView>(Resource.Id.PositionNetProfitTextView);
        private Button CloseButton => FindViewById<Button>(Resource.Id.PositionCloseButton);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IPositionViewModel>, IPositionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Side and price go through ToString with no null check, while net profit and the
            // formatted size are bound directly as text.
            bindingSet.BindText(SymbolTextView, vm => vm.SymbolName)
                      .BindOneWay(SideTextView, (v, side) => v.Text = side.ToString(), vm => vm.Side)
                      .BindText(SizeTextView, vm => vm.FormattedSize.Value)
                      .BindOneWay(PriceTextView, (v, price) => v.Text = price.ToString(), vm => vm.Price)
                      .BindText(NetProfitTextView, vm => vm.NetProfit)
                      .BindClickAndEnability(CloseButton, vm => vm.CloseSingleTapCommand)
                      .BindClick(view, vm => vm.ShowPositionDetailsCommand);
        }
    }
}
