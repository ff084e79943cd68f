/*
 * Shows one alias entry of a check-box tree: a check box bound to the item's title and checked
 * state, plus an image button that runs the item's command for opening symbol aliases. All
 * bindings are declared in CreateBindings against the inflated layout.
 */
namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
    using Android.Content;
    using AndroidX.AppCompat.Widget;
    using Core.Binding.BindingContext;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.ViewModels.Controls.CheckBoxTree;
    using Views;
    using Widget = Android.Widget;

    public class AliasCheckBoxTreeItemView : BindableConstraintView<AliasCheckBoxTreeItemView, IAliasCheckBoxTreeItemViewModel>
    {
        public AliasCheckBoxTreeItemView(Context context) : base(context)
        {
        }

        protected override int LayoutId
        {
            get { return Resource.Layout.CheckBoxTree_AliasCheckBoxTreeItemView; }
        }

        protected override void CreateBindings(BindingDescriptionSet<AliasCheckBoxTreeItemView, IAliasCheckBoxTreeItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet.BindText(CheckBox, vm => vm.Title);
            // The box shows IsChecked, while taps go to the toggle command, whose availability
            // also decides whether the box is enabled.
            bindingSet.BindChecked(CheckBox, vm => vm.IsChecked).BindClickAndEnability(CheckBox, vm => vm.ToggleIsCheckedCommand);
            bindingSet.BindClickAndEnability(OpenSymbolAliasesImageButton, vm => vm.OpenSymbolAliasesCommand);
        }

        private Widget.CheckBox CheckBox
        {
            get { return FindViewById<Widget.CheckBox>(Resource.Id.CheckBoxTree_aliasCheckBox_checkBox); }
        }

        private AppCompatImageButton OpenSymbolAliasesImageButton
        {
            get { return FindViewById<AppCompatImageButton>(Resource.Id.CheckBoxTree_aliasCheckBox_openSettingsImageButton); }
        }
    }
}
