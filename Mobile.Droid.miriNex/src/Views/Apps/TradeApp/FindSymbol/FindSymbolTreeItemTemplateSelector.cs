/*
 * Chooses the row type for each item in the find-symbol tree. Objects that implement
 * IExpandableGroup get the group layout and FindSymbolGroupViewHolder, and everything else gets
 * the settable item layout and FindSymbolItemViewHolder. The group row's title is not bound. The
 * holder writes it by hand whenever its data context changes, and the click that toggles expansion
 * goes through the binding set.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using AndroidRecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindSymbol
{
    /// <summary>The rows of the symbol tree: a group row for each group, a symbol row for each symbol.</summary>
    public class FindSymbolTreeItemTemplateSelector : IViewHolderTemplateSelector
    {
        private const int SymbolViewType = 0;
        private const int GroupViewType = 1;

        /// <summary>
        /// Settable for symbol rows only; GetItemLayoutId always returns find_symbol_group for
        /// groups.
        /// </summary>
        public int ItemTemplateId { get; set; } = Resource.Layout.find_symbol_item;

        /// <summary>
        /// A null item is not an IExpandableGroup, so it gets SymbolViewType.
        /// </summary>
        public int GetItemViewType(object forItemObject) => forItemObject is IExpandableGroup ? GroupViewType : SymbolViewType;

        public int GetItemLayoutId(int fromViewType) => fromViewType == GroupViewType ? Resource.Layout.find_symbol_group : ItemTemplateId;

        public AndroidRecyclerView.ViewHolder CreateViewHolder(View itemView, IMvxAndroidBindingContext context, int viewType) =>
            viewType == GroupViewType
                ? new FindSymbolGroupViewHolder(itemView, context)
                : new FindSymbolItemViewHolder(itemView, context);
    }

    /// <summary>A group row of the symbol tree: its title; a tap opens or closes the group.</summary>
    public class FindSymbolGroupViewHolder : BaseRecyclerViewHolder<ExpandableViewModelBase<Mobile.ViewModels.Apps.TradeApp.FindSymbol.IFindSymbolItemViewModel>>
    {
        public FindSymbolGroupViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            // The handler is attached in the constructor, so every rebind of a recycled holder to
            // a new group rewrites its title. It prefers ITitleProvider.Title. A group without
            // that interface, or with a null title, shows its ToString(), and a null data context
            // leaves the text null.
            BindingContext.DataContextChanged += (sender, args) =>
                TitleTextView.Text = (BindingContext.DataContext as ITitleProvider)?.Title ?? BindingContext.DataContext?.ToString();
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ExpandableViewModelBase<Mobile.ViewModels.Apps.TradeApp.FindSymbol.IFindSymbolItemViewModel>>, ExpandableViewModelBase<Mobile.ViewModels.Apps.TradeApp.FindSymbol.IFindSymbolItemViewModel>> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The click covers the whole row view, not only the title.
            bindingSet.BindClick(view, vm => vm.ToggleIsExpandedCommand);
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.SymbolGroupTitleTextView);
    }
}
