/*
 * Shows the selected watchlist with its header commands, a context action button and a list of
 * symbol rows. The tab binds every button to a command on the header view model or the selected
 * watchlist, and fills the list from WatchlistSymbolList. Each row holder binds quotes, daily
 * change, a spark chart, buy and sell, and a tap that opens the symbol overview.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// The watchlist tab: the selected watchlist's name (a tap picks another), its commands (rename and delete it, add and edit symbols, new watchlist)
    /// and its symbols, a row each with the quotes, the daily change and buy and sell.
    /// </summary>
    public class WatchlistTabView : TabFragment<IWatchlistTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.watchlist_tab;

        /// <summary>
        /// Each property looks its view up again on every read, so the getters hold no reference to
        /// the layout.
        /// </summary>
        private TextView NameTextView => FindViewById<TextView>(Resource.Id.WatchlistNameTextView);
        private Button RenameButton => FindViewById<Button>(Resource.Id.WatchlistRenameButton);
        private Button DeleteButton => FindViewById<Button>(Resource.Id.WatchlistDeleteButton);
        private Button AddSymbolsButton => FindViewById<Button>(Resource.Id.WatchlistAddSymbolsButton);
        private Button EditSymbolsButton => FindViewById<Button>(Resource.Id.WatchlistEditSymbolsButton);
        private Button CreateWatchlistButton => FindViewById<Button>(Resource.Id.WatchlistCreateButton);
        private Button ActionButton => FindViewById<Button>(Resource.Id.WatchlistActionButton);
        private DecoratedRecyclerView SymbolsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.WatchlistSymbolsRecyclerView);
        private View ProgressBar => FindViewById<View>(Resource.Id.WatchlistProgressBar);

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Only rename and delete get fixed captions here; the action button's caption comes
            // from its command binding.
            RenameButton.Text = MobileStrings.RenameWatchlist;
            DeleteButton.Text = MobileStrings.Watchlists_Delete_Watchlist;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IWatchlistTabViewModel>, IWatchlistTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The row holder is set before the symbols are bound, so each row is a
            // WatchlistSymbolViewHolder.
            SymbolsRecyclerView.SetViewHolderCreator((itemView, context) => new WatchlistSymbolViewHolder(itemView, context));

            // Rename and delete run commands of the selected watchlist itself, so they act on
            // whichever watchlist is selected when tapped. The action button takes its caption
            // from ActionButtonCommand through GetCaption, and a null command clears the caption.
            // Its click and enabled state bind to that object's Command. The progress view follows
            // the symbol list's IsLoading.
            bindingSet.BindText(NameTextView, vm => vm.HeaderViewModel.SelectedWatchlist.Name)
                      .BindClick(NameTextView, vm => vm.HeaderViewModel.SelectWatchlistCommand)
                      .BindClickAndEnability(RenameButton, vm => vm.HeaderViewModel.SelectedWatchlist.EditWatchlistCommand)
                      .BindClickAndEnability(DeleteButton, vm => vm.HeaderViewModel.SelectedWatchlist.RemoveWatchlistCommand)
                      .BindClickAndEnability(AddSymbolsButton, vm => vm.HeaderViewModel.AddSymbolsCommand)
                      .BindClickAndEnability(EditSymbolsButton, vm => vm.HeaderViewModel.EditSymbolsCommand)
                      .BindClickAndEnability(CreateWatchlistButton, vm => vm.HeaderViewModel.CreateWatchlistCommand)
                      .BindOneWay(ActionButton, (v, c) => v.Text = c?.GetCaption(), vm => vm.ActionButtonCommand)
                      .BindClickAndEnability(ActionButton, vm => vm.ActionButtonCommand.Command)
                      .BindItemsSource(SymbolsRecyclerView, vm => vm.WatchlistSymbolList.Items)
                      .BindVisibility(ProgressBar, vm => vm.WatchlistSymbolList.IsLoading);
        }
    }

    /// <summary>A watchlist row: symbol, bid, ask, daily change and spark chart; buy and sell; a tap opens the symbol's overview.</summary>
    public class WatchlistSymbolViewHolder : BaseRecyclerViewHolder<IWatchlistSymbolWithSparkChartViewModel>
    {
        /// <summary>
        /// Passes the row view and binding context to the base holder.
        /// </summary>
        public WatchlistSymbolViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView SymbolTextView => FindViewById<TextView>(Resource.Id.WatchlistSymbolNameTextView);
        private TextView BidTextView => FindViewById<TextView>(Resource.Id.WatchlistSymbolBidTextView);
        private TextView AskTextView => FindViewById<TextView>(Resource.Id.WatchlistSymbolAskTextView);
        private TextView ChangeTextView => FindViewById<TextView>(Resource.Id.WatchlistSymbolChangeTextView);
        private SparkChartView SparkChart => FindViewById<SparkChartView>(Resource.Id.WatchlistSymbolSparkChart);
        private Button SellButton => FindViewById<Button>(Resource.Id.WatchlistSymbolSellButton);
        private Button BuyButton => FindViewById<Button>(Resource.Id.WatchlistSymbolBuyButton);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IWatchlistSymbolWithSparkChartViewModel>, IWatchlistSymbolWithSparkChartViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Bid and ask are formatted with GetFormattedPrice, and a null quote clears its text.
            // The spark chart gets its points and its direction from two separate bindings, so
            // either can change without the other. The click on the whole row opens the symbol
            // overview, while the sell and buy buttons have their own click bindings.
            bindingSet.BindText(SymbolTextView, vm => vm.SymbolName)
                      .BindOneWay(BidTextView, (v, q) => v.Text = q?.GetFormattedPrice(), vm => vm.Bid)
                      .BindOneWay(AskTextView, (v, q) => v.Text = q?.GetFormattedPrice(), vm => vm.Ask)
                      .BindText(ChangeTextView, vm => vm.DailyDeviationText)
                      .BindOneWay(SparkChart, (v, points) => v.Points = points, vm => vm.ChartViewModel.Points)
                      .BindOneWay(SparkChart, (v, direction) => v.DirectionType = direction, vm => vm.ChartViewModel.DirectionType)
                      .BindClickAndEnability(SellButton, vm => vm.SellCommand)
                      .BindClickAndEnability(BuyButton, vm => vm.BuyCommand)
                      .BindClick(view, vm => vm.ShowSymbolOverviewCommand);
        }
    }
}
