/*
 * Shows a watchlist being edited: a title, an add-symbols command and a list of its symbols. Each
 * symbol row shows whether the symbol is included and toggles that through its own command.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlist
{
    /// <summary>Edit watchlist: its symbols, each with a toggle that keeps or removes it, and add symbols.</summary>
    public class EditWatchlistView : BaseFullScreenFragment<IEditWatchlistViewModel>
    {
        protected override int LayoutId => Resource.Layout.edit_watchlist;

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.EditWatchlistTitleTextView);
        private Button AddSymbolsButton => FindViewById<Button>(Resource.Id.EditWatchlistAddSymbolsButton);
        private DecoratedRecyclerView SymbolsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.EditWatchlistSymbolsRecyclerView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IEditWatchlistViewModel>, IEditWatchlistViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The row holder is set before the items source is bound, so every row is an
            // EditWatchlistSymbolViewHolder.
            SymbolsRecyclerView.SetViewHolderCreator((itemView, context) => new EditWatchlistSymbolViewHolder(itemView, context));

            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindClickAndEnability(AddSymbolsButton, vm => vm.AddSymbolsCommand)
                      .BindItemsSource(SymbolsRecyclerView, vm => vm.Items);
        }
    }

    /// <summary>A watchlist symbol being edited: its name and whether it stays on the list.</summary>
    public class EditWatchlistSymbolViewHolder : BaseRecyclerViewHolder<IEditWatchlistSymbolViewModel>
    {
        /// <summary>
        /// Passes the row view and binding context to the base holder.
        /// </summary>
        public EditWatchlistSymbolViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView NameTextView => FindViewById<TextView>(Resource.Id.EditWatchlistSymbolNameTextView);
        private CheckBox IncludedCheckBox => FindViewById<CheckBox>(Resource.Id.EditWatchlistSymbolIncludedCheckBox);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IEditWatchlistSymbolViewModel>, IEditWatchlistSymbolViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The box's checked state is set one-way from IsIncluded, and a tap only runs
            // ToggleIsIncludedCommand. The box therefore shows what the view model holds, not its
            // own toggled state, and the command's enabled state applies to the box.
            bindingSet.BindText(NameTextView, vm => vm.SymbolName)
                      .BindOneWay(IncludedCheckBox, (v, included) => v.Checked = included, vm => vm.IncludableSymbolViewModel.IsIncluded)
                      .BindClickAndEnability(IncludedCheckBox, vm => vm.IncludableSymbolViewModel.ToggleIsIncludedCommand);
        }
    }
}
