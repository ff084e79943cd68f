/*
 * Drives a full-screen symbol search that shows either an expandable grouped tree or a flat list
 * of symbols, switched by AreGroupedSymbolsVisible, plus a filter field and a loading indicator.
 * Once the layout exists, the filter field takes focus and the keyboard is shown. Flat-list rows
 * come from a holder that shows each symbol's name and description and runs its SelectCommand on
 * tap.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.FindSymbol;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindSymbol
{
    public class FindSymbolTreeView : BaseFullScreenFragment<IFindSymbolTreeViewModel>
    {
        protected override int LayoutId => Resource.Layout.FindSymbolTreeView;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IFindSymbolTreeViewModel>, IFindSymbolTreeViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The template selector picks the row layout for each tree item, and it is set before
            // the expandable source is bound.
            SymbolsTreeDecoratedRecyclerView.SetItemTemplateSelector(new FindSymbolTreeItemTemplateSelector());

            bindingSet.BindExpandableItemsSource(SymbolsTreeDecoratedRecyclerView, (IFindSymbolTreeViewModel vm) => vm.GroupedSymbols);
            // The tree and the flat list are bound to the same flag, one directly and one
            // inverted, so exactly one of them is visible: true shows the tree and false shows the
            // list.
            bindingSet.BindVisibility(SymbolsTreeDecoratedRecyclerView, model => model.AreGroupedSymbolsVisible);

            SymbolsListDecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new FindSymbolItemViewHolder(itemView, context));
            bindingSet.BindItemsSource(SymbolsListDecoratedRecyclerView, (IFindSymbolTreeViewModel vm) => vm.Symbols);
            bindingSet.BindInvertedVisibility(SymbolsListDecoratedRecyclerView, model => model.AreGroupedSymbolsVisible);

            // The filter field's text is bound to FilterText through its TextInputLayout.
            bindingSet.BindTextInputLayout(TextInputLayout, (IFindSymbolTreeViewModel vm) => vm.FilterText);

            // The progress bar is found on the view passed into CreateBindings rather than through
            // a property, and it is visible while IsLoading is true.
            bindingSet.BindVisibility(view.FindViewById<View>(Resource.Id.ProgressBar), (IFindSymbolTreeViewModel vm) => vm.IsLoading);

        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            TextInputEditText.SetFocusAndShowKeyboard();
        }

        /// <summary>
        /// These lookups go through the fragment's View and query it on every access instead of
        /// caching the result.
        /// </summary>
        private TextInputLayout TextInputLayout => View.FindViewById<TextInputLayout>(Resource.Id.search_edit_text_input_layout);

        private Google.Android.Material.TextField.TextInputEditText TextInputEditText => View.FindViewById<Google.Android.Material.TextField.TextInputEditText>(Resource.Id.search_edit_text);

        private DecoratedExpandableRecyclerView SymbolsTreeDecoratedRecyclerView => View.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.SymbolsTreeDecoratedRecyclerView);

        private DecoratedRecyclerView SymbolsListDecoratedRecyclerView => View.FindViewById<DecoratedRecyclerView>(Resource.Id.SymbolsListDecoratedRecyclerView);
    }

    public class FindSymbolItemViewHolder : BaseRecyclerViewHolder<IFindSymbolItemViewModel>
    {
        public FindSymbolItemViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IFindSymbolItemViewModel>, IFindSymbolItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(SymbolNameTextView, model => model.Name);
            bindingSet.BindText(SymbolDescriptionTextView, model => model.Description);
            // The whole row is the click target, and its enabled state follows whether
            // SelectCommand can run.
            bindingSet.BindClickAndEnability(view, vm => vm.SelectCommand);

        }

        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.SymbolNameTextView);

        private TextView SymbolDescriptionTextView => FindViewById<TextView>(Resource.Id.SymbolDescriptionTextView);

    }
}
