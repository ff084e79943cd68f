using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Filter.SymbolAliases;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists
{
    /// <summary>An Autochartist pattern's details: the symbol, the pattern's time frame, quality and direction, and the copyright.</summary>
    public class AutochartistDetailsView : BaseFullScreenFragment<IAutochartistDetailsViewModel>
    {
        protected override int LayoutId => Resource.Layout.autochartist_details;

        /// <summary>
        /// Looks a TextView up by id; every use below calls it again.
        /// </summary>
        private TextView Text(int id) => FindViewById<TextView>(id);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IAutochartistDetailsViewModel>, IAutochartistDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(Text(Resource.Id.AutochartistDetailsTitleTextView), vm => vm.Title)
                      .BindText(Text(Resource.Id.AutochartistDetailsSymbolTextView), vm => vm.SymbolName)
                      .BindOneWay(Text(Resource.Id.AutochartistDetailsTimeFrameTextView), (v, timeFrame) => v.Text = timeFrame.ToString(), vm => vm.AutochartistViewModel.TimeFrame)
                      .BindOneWay(Text(Resource.Id.AutochartistDetailsQualityTextView), (v, quality) => v.Text = quality?.ToString(), vm => vm.AutochartistViewModel.Quality)
                      .BindOneWay(Text(Resource.Id.AutochartistDetailsDirectionTextView), (v, direction) => v.Text = direction?.ToString(), vm => vm.AutochartistViewModel.Direction)
                      .BindVisibility(FindViewById<Button>(Resource.Id.AutochartistDetailsCopyrightButton), vm => vm.ShowCopyright)
                      .BindClick(FindViewById<Button>(Resource.Id.AutochartistDetailsCopyrightButton), vm => vm.ShowCopyrightCommand);
        }
    }

    /// <summary>
    /// The Autochartist and Trading Central settings (the symbols whose events show): all symbols on or off, and apply.
    /// </summary>
    public class SymbolAliasesView : BaseFullScreenFragment<SymbolAliasesViewModelBase>
    {
        protected override int LayoutId => Resource.Layout.symbol_aliases_settings;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<SymbolAliasesViewModelBase>, SymbolAliasesViewModelBase> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Looked up once because four bindings target the same checkbox.
            var all = FindViewById<CheckBox>(Resource.Id.SymbolAliasesAllCheckBox);
            // The checkbox's Checked is only written from the view-model, and only a true
            // IsChecked checks it. A click runs ToggleIsCheckedCommand, so the view-model's answer
            // decides what the box shows. The apply button's click and enabled state are both
            // bound to ApplyCommand.
            bindingSet.BindText(FindViewById<TextView>(Resource.Id.SymbolAliasesTitleTextView), vm => vm.Title)
                      .BindVisibility(FindViewById<View>(Resource.Id.SymbolAliasesProgressBar), vm => vm.IsLoading)
                      .BindText(all, vm => vm.AllItemsGroupViewModel.Title)
                      .BindOneWay(all, (v, isChecked) => v.Checked = isChecked == true, vm => vm.AllItemsGroupViewModel.IsChecked)
                      .BindClick(all, vm => vm.AllItemsGroupViewModel.ToggleIsCheckedCommand)
                      .BindClickAndEnability(FindViewById<Button>(Resource.Id.SymbolAliasesApplyButton), vm => vm.ApplyCommand);
        }
    }
}
