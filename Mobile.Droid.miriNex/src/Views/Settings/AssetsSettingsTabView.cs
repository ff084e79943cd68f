/*
 * Shows the assets settings tab as one recycler list bound to the view model's Assets, with each
 * row built by AssetClassSettingsViewHolder. A row shows the asset class's name and puts the title
 * of its SelectedTradingOption on the mode button. Tapping that button runs SelectValueCommand, so
 * choosing another mode is left to the view model's command.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Settings.AssetsSettings;

namespace Mobile.Droid.miriNex.Views.Settings
{
    /// <summary>Assets settings: a row per asset class with its trading mode; a tap on the mode picks another.</summary>
    public class AssetsSettingsTabView : TabFragment<IAssetsSettingsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.settings_assets_tab;

        private DecoratedRecyclerView List => FindViewById<DecoratedRecyclerView>(Resource.Id.AssetsSettings_List);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IAssetsSettingsTabViewModel>, IAssetsSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Every row gets the same holder and there is no selector, so all items in Assets
            // share one row shape.
            List.SetViewHolderCreator((itemView, context) => new AssetClassSettingsViewHolder(itemView, context));
            bindingSet.BindItemsSource(List, vm => vm.Assets);
        }
    }

    /// <summary>An asset class: its name and trading mode; a tap on the mode runs its select command.</summary>
    public class AssetClassSettingsViewHolder : BaseRecyclerViewHolder<IAssetClassSettingsViewModel>
    {
        public AssetClassSettingsViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView NameText => FindViewById<TextView>(Resource.Id.AssetsSettingsItem_NameText);
        private Button ModeButton => FindViewById<Button>(Resource.Id.AssetsSettingsItem_ModeButton);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IAssetClassSettingsViewModel>, IAssetClassSettingsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The mode button carries both the selected option's title and the select command, so
            // the value shown and the tap target are the same control.
            bindingSet.BindText(NameText, vm => vm.Name)
                      .BindText(ModeButton, vm => vm.SelectedTradingOption.Title)
                      .BindClick(ModeButton, vm => vm.SelectValueCommand);
        }
    }
}
