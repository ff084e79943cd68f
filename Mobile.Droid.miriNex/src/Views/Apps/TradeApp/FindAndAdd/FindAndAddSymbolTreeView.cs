/*
 * Shows a symbol search screen. The typed filter flows two-way into FilterText, and the results
 * come back either as a flat list or as a grouped, expandable tree. Both lists take their
 * visibility from the same AreGroupedSymbolsVisible flag, one inverted, so exactly one of them
 * shows at a time. Each recycler view is told how to build its rows before the bindings that give
 * it items. The tree's selector hands symbol rows to the same LightSymbolViewHolder that the flat
 * list uses, so a found symbol looks and behaves the same in both.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using Mobile.ViewModels.Instrumentation.Collections;
using AndroidRecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAdd
{
    /// <summary>
    /// Find and add symbols: the search text, the symbols it finds (each with whether it is on the watchlist
    /// and a toggle; with no search text the symbols' tree of groups) and done.
    /// </summary>
    public class FindAndAddSymbolTreeView : BaseFullScreenFragment<IFindAndAddSymbolTreeViewModel>
    {
        /// <summary>
        /// Every id looked up by the properties below must exist in this layout.
        /// </summary>
        protected override int LayoutId => Resource.Layout.find_and_add_symbols;

        /// <summary>
        /// Each of these properties runs FindViewById on every access; none of them caches the view
        /// it finds.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.FindAndAddTitleTextView);
        private EditText FilterEditText => FindViewById<EditText>(Resource.Id.FindAndAddFilterEditText);
        private Button ClearFilterButton => FindViewById<Button>(Resource.Id.FindAndAddClearFilterButton);
        private Button ApplyButton => FindViewById<Button>(Resource.Id.FindAndAddApplyButton);
        private View ProgressBar => FindViewById<View>(Resource.Id.FindAndAddProgressBar);
        private DecoratedRecyclerView SymbolsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.FindAndAddSymbolsRecyclerView);
        private DecoratedExpandableRecyclerView SymbolsTreeRecyclerView => FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.FindAndAddSymbolsTreeRecyclerView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IFindAndAddSymbolTreeViewModel>, IFindAndAddSymbolTreeViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Both row setups are done ahead of the bindings below that feed these lists their
            // items. The flat list builds one row type; the tree asks the selector for each item's
            // row type.
            SymbolsRecyclerView.SetViewHolderCreator((itemView, context) => new LightSymbolViewHolder(itemView, context));
            SymbolsTreeRecyclerView.SetItemTemplateSelector(new FindAndAddSymbolTreeItemTemplateSelector());

            // FilterText is two-way: typing writes to the view model, and a change made there
            // rewrites the box. The flat list and the tree bind visibility to the same flag in
            // opposite senses, so when AreGroupedSymbolsVisible is true only the tree shows, and
            // when it is false only the flat list shows.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindOneWay(FilterEditText, (v, hint) => v.Hint = hint, vm => vm.FindSymbolHint)
                      .BindProperty(FilterEditText, v => v.Text, vm => vm.FilterText, BindingMode.TwoWay)
                      .BindClick(ClearFilterButton, vm => vm.ClearFilterCommand)
                      .BindClick(ApplyButton, vm => vm.ApplyCommand)
                      .BindVisibility(ProgressBar, vm => vm.IsLoading)
                      .BindItemsSource(SymbolsRecyclerView, vm => vm.Symbols)
                      .BindInvertedVisibility(SymbolsRecyclerView, vm => vm.AreGroupedSymbolsVisible)
                      .BindExpandableItemsSource(SymbolsTreeRecyclerView, vm => vm.GroupedSymbols)
                      .BindVisibility(SymbolsTreeRecyclerView, vm => vm.AreGroupedSymbolsVisible);
        }
    }

    /// <summary>A found symbol: name, description and whether it is on the watchlist; the toggle adds or removes it, a tap adds it and closes.</summary>
    public class LightSymbolViewHolder : BaseRecyclerViewHolder<ILightSymbolViewModel>
    {
        /// <summary>
        /// The constructor only passes its arguments to the base; all wiring happens in
        /// CreateBindings.
        /// </summary>
        public LightSymbolViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView NameTextView => FindViewById<TextView>(Resource.Id.LightSymbolNameTextView);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.LightSymbolDescriptionTextView);
        private CheckBox IncludedCheckBox => FindViewById<CheckBox>(Resource.Id.LightSymbolIncludedCheckBox);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ILightSymbolViewModel>, ILightSymbolViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The check box is bound one way, so a tap never writes IsIncluded directly. The tap
            // runs ToggleIsIncludedCommand, and the box then follows IsIncluded back from the view
            // model. SelectCommand is bound to the name text alone, not to the whole row, so a tap
            // on the description or the box does not run it.
            bindingSet.BindText(NameTextView, vm => vm.Name)
                      .BindText(DescriptionTextView, vm => vm.Description)
                      .BindOneWay(IncludedCheckBox, (v, included) => v.Checked = included, vm => vm.IncludableSymbolViewModel.IsIncluded)
                      .BindClickAndEnability(IncludedCheckBox, vm => vm.IncludableSymbolViewModel.ToggleIsIncludedCommand)
                      .BindClick(NameTextView, vm => vm.SelectCommand);
        }
    }

    /// <summary>The rows of the symbols' tree: a group row for each group, a found-symbol row for each symbol.</summary>
    public class FindAndAddSymbolTreeItemTemplateSelector : IViewHolderTemplateSelector
    {
        /// <summary>
        /// Only the two values need to differ: both lookups below test for GroupViewType, so any
        /// other type gets a symbol row.
        /// </summary>
        private const int SymbolViewType = 0;
        private const int GroupViewType = 1;

        /// <summary>
        /// Settable, so symbol rows can use another layout; group rows always use
        /// find_symbol_group.
        /// </summary>
        public int ItemTemplateId { get; set; } = Resource.Layout.find_and_add_symbol_item;

        /// <summary>
        /// A group object gives 1 and anything else gives 0. A null item is not an IExpandableGroup
        /// either, so it becomes a symbol row.
        /// </summary>
        public int GetItemViewType(object forItemObject) => forItemObject is IExpandableGroup ? GroupViewType : SymbolViewType;

        public int GetItemLayoutId(int fromViewType) => fromViewType == GroupViewType ? Resource.Layout.find_symbol_group : ItemTemplateId;

        /// <summary>
        /// The viewType received here is a value that GetItemViewType returned, so a group's view
        /// type pairs with the group layout from GetItemLayoutId.
        /// </summary>
        public AndroidRecyclerView.ViewHolder CreateViewHolder(View itemView, IMvxAndroidBindingContext context, int viewType) =>
            viewType == GroupViewType
                ? new FindAndAddSymbolGroupViewHolder(itemView, context)
                : new LightSymbolViewHolder(itemView, context);
    }

    /// <summary>A group row of the symbols' tree: its name; a tap opens or closes the group.</summary>
    public class FindAndAddSymbolGroupViewHolder : BaseRecyclerViewHolder<ExpandableSymbolsViewModelGroup>
    {
        public FindAndAddSymbolGroupViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.SymbolGroupTitleTextView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ExpandableSymbolsViewModelGroup>, ExpandableSymbolsViewModelGroup> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The click is bound to the whole row view, so a tap anywhere on the group row opens
            // or closes the group.
            bindingSet.BindText(TitleTextView, vm => vm.Name)
                      .BindClick(view, vm => vm.ToggleIsExpandedCommand);
        }
    }
}
