/*
 * Shows a group row of a check-box tree as a Material check box whose state comes from a nullable
 * flag, plus a settings button that the view model can show or hide. The second constructor lets
 * the view be inflated from XML with attributes, and bindings are wired in CreateBindings.
 */
namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
    using Android.Content;
    using Android.Util;
    using AndroidX.AppCompat.Widget;
    using Core.Binding.BindingContext;
    using Google.Android.Material.CheckBox;
    using JetBrains.Annotations;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.ViewModels.Controls.CheckBoxTree;

    public class CheckBoxTreeGroupWithSettingsView : BindableConstraintView<CheckBoxTreeGroupWithSettingsView, ICheckBoxTreeGroupWithSettingsViewModel>
    {
        public CheckBoxTreeGroupWithSettingsView(Context context) : base(context)
        {
        }

        [UsedImplicitly]
        public CheckBoxTreeGroupWithSettingsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId { get { return Resource.Layout.CheckBoxTree_CheckBoxTreeGroupWithSettingsView; } }

        protected override void CreateBindings(BindingDescriptionSet<CheckBoxTreeGroupWithSettingsView, ICheckBoxTreeGroupWithSettingsViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // IsChecked is read as a nullable flag and mapped by ToCheckedState onto the Material
            // box's checked state. The binding is one way, so a tap changes the model only through
            // the toggle command.
            bindingSet.BindText(this.TitleCheckBox, vm => vm.Title).BindOneWay(this.TitleCheckBox, (v, value) => v.CheckedState = ((bool?)value).ToCheckedState(), vm => vm.IsChecked).BindClickAndEnability(this.TitleCheckBox, vm => vm.ToggleIsCheckedCommand);
            // The settings button runs OpenSettingsCommand, and SettingsVisible decides whether it
            // is shown.
            bindingSet.BindClickAndEnability(this.SettingsImageButton, vm => vm.OpenSettingsCommand).BindVisibility(this.SettingsImageButton, vm => vm.SettingsVisible);
        }

        private MaterialCheckBox TitleCheckBox
        {
            get { return FindViewById<MaterialCheckBox>(Resource.Id.CheckBoxTree_checkBoxTreeGroupWithSettingsView_checkBoxTitle_checkBox); }
        }

        private AppCompatImageButton SettingsImageButton
        {
            get { return FindViewById<AppCompatImageButton>(Resource.Id.CheckBoxTree_checkBoxTreeGroupWithSettingsView_settingsImageButton); }
        }
    }
}
