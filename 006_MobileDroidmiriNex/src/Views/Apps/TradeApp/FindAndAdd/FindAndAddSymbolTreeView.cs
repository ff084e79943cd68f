using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAdd
{
    /// <summary>
    /// Find and add symbols: the search text, the symbols it finds (each with whether it is on the watchlist
    /// and a toggle) and done.
    /// </summary>
    public class FindAndAddSymbolTreeView : BaseFullScreenFragment<IFindAndAddSymbolTreeViewModel>
    {
        protected override int LayoutId => Resource.Layout.find_and_add_symbols;

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.FindAndAddTitleTextView);
        private EditText FilterEditText => FindViewById<EditText>(Resource.Id.FindAndAddFilterEditText);
        private Button ClearFilterButton => FindViewById<Button>(Resource.Id.FindAndAddClearFilterButton);
        private Button ApplyButton => FindViewById<Button>(Resource.Id.FindAndAddApplyButton);
        private View ProgressBar => FindViewById<View>(Resource.Id.FindAndAddProgressBar);
        private DecoratedRecyclerView SymbolsRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.FindAndAddSymbolsRecyclerView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IFindAndAddSymbolTreeViewModel>, IFindAndAddSymbolTreeViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            SymbolsRecyclerView.SetViewHolderCreator((itemView, context) => new LightSymbolViewHolder(itemView, context));

            bindingSet.BindText(TitleTextView, vm => vm.Title)
                      .BindOneWay(FilterEditText, (v, hint) => v.Hint = hint, vm => vm.FindSymbolHint)
                      .BindProperty(FilterEditText, v => v.Text, vm => vm.FilterText, BindingMode.TwoWay)
                      .BindClick(ClearFilterButton, vm => vm.ClearFilterCommand)
                      .BindClick(ApplyButton, vm => vm.ApplyCommand)
                      .BindVisibility(ProgressBar, vm => vm.IsLoading)
                      .BindItemsSource(SymbolsRecyclerView, vm => vm.Symbols)
                      .BindInvertedVisibility(SymbolsRecyclerView, vm => vm.AreGroupedSymbolsVisible);
        }
    }

    /// <summary>A found symbol: name, description and whether it is on the watchlist; the toggle adds or removes it, a tap adds it and closes.</summary>
    public class LightSymbolViewHolder : BaseRecyclerViewHolder<ILightSymbolViewModel>
    {
        public LightSymbolViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView NameTextView => FindViewById<TextView>(Resource.Id.LightSymbolNameTextView);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.LightSymbolDescriptionTextView);
        private CheckBox IncludedCheckBox => FindViewById<CheckBox>(Resource.Id.LightSymbolIncludedCheckBox);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ILightSymbolViewModel>, ILightSymbolViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(NameTextView, vm => vm.Name)
                      .BindText(DescriptionTextView, vm => vm.Description)
                      .BindOneWay(IncludedCheckBox, (v, included) => v.Checked = included, vm => vm.IncludableSymbolViewModel.IsIncluded)
                      .BindClickAndEnability(IncludedCheckBox, vm => vm.IncludableSymbolViewModel.ToggleIsIncludedCommand)
                      .BindClick(NameTextView, vm => vm.SelectCommand);
        }
    }
}
