/*
 * Shows a collapsible block of advanced account options (account type, leverage and a swap-free
 * checkbox) bound to an IAdvancedAccountSettingsViewModel. The child views come from the
 * advanced_account_settings layout, and the private properties look each one up by id on every
 * access. CreateBindings ties them to view-model state, OnLayoutReady tells the two combo box
 * adapters how to turn items into plain text, and Localize fills the static labels. Tapping the
 * title group runs ToggleIsExpandedCommand, and IsExpanded then drives both the body's visibility
 * and the arrow image.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Domain.Account;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.CreateAccount;
using Convertors = Mobile.Droid.miriNex.Converters;
using Resource = Mobile.Droid.miriNex.Resource;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Account
{
    /// <summary>
    /// Registers the class under this Java name so that layout XML can refer to it by that name.
    /// </summary>
    [Android.Runtime.Register("mirinex.AdvancedAccountSettingsView")]
    public class AdvancedAccountSettingsView : BindableConstraintView<AdvancedAccountSettingsView, IAdvancedAccountSettingsViewModel>
    {
        /// <summary>
        /// This is the constructor signature Android calls when it inflates the view from XML, so
        /// it must stay even though it adds nothing.
        /// </summary>
        public AdvancedAccountSettingsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.advanced_account_settings;

        protected override void CreateBindings(BindingDescriptionSet<AdvancedAccountSettingsView, IAdvancedAccountSettingsViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The account type label and its combo box share one flag, so both hide together. The
            // checkbox's checked state and its visibility come from separate properties
            // (IsSwapFree and IsSwapFreeEnabled).
            bindingSet
                .BindVisibility(AccountTypeTitleTextView, vm => vm.IsAccountArrangementTypeVisible)
                .BindVisibility(AccountTypeComboBox, vm => vm.IsAccountArrangementTypeVisible)
                .BindChecked(SwapFreeCheckbox, vm => vm.IsSwapFree)
                .BindVisibility(SwapFreeCheckbox, vm => vm.IsSwapFreeEnabled)
                .BindClickAndEnability(TitleGroup, vm => vm.ToggleIsExpandedCommand)
                .BindVisibility(CollapsibleGroup, vm => vm.IsExpanded)
                .BindDrawableId(ArrowImageView, vm => vm.IsExpanded, isExpanded => isExpanded ? Resource.Drawable.app_ic_arrow_up : Resource.Drawable.app_ic_arrow_down);

            // Each combo box takes its item list from the first expression and its selection from
            // the second.
            bindingSet.BindComboBox(LeverageComboBox, vm => vm.Leverages, vm => vm.Leverage);
            bindingSet.BindComboBox(AccountTypeComboBox, vm => vm.AccountArrangements, vm => vm.SelectedAccountArrangementType);
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // Adapters are set up here, once the layout exists, because the combo boxes can only
            // be found after inflation. Leverage items go through the shared converter instance,
            // while account type items show their Title.
            LeverageComboBox.Adapter.SetPlainTextItemView(Convertors.LeverageViewModelToStringConverter.Instance);
            AccountTypeComboBox.Adapter.SetPlainTextItemView<IListOptionViewModelWithValue<AccountArrangementType>>(wrapper => wrapper.Title);
        }

        protected override void Localize()
        {
            base.Localize();

            // These labels are set in code rather than through bindings, so they change only when
            // Localize runs again.
            TitleTextView.Text = MobileStrings.AdvancedAccountSettings;
            AccountTypeTitleTextView.Text = MobileStrings.AccountType;
            LeverageTitleTextView.Text = MobileStrings.Leverage;
            SwapFreeCheckbox.Text = MobileStrings.CreateAccountView_ShariahCompliantSwapFree;
        }

        private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.ArrowImageView);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);

        private TextView AccountTypeTitleTextView => FindViewById<TextView>(Resource.Id.AccountTypeTitleTextView);
        private ComboBox AccountTypeComboBox => FindViewById<ComboBox>(Resource.Id.AccountTypeComboBox);

        private TextView LeverageTitleTextView => FindViewById<TextView>(Resource.Id.LeverageTitleTextView);
        private ComboBox LeverageComboBox => FindViewById<ComboBox>(Resource.Id.LeverageComboBox);

        private CheckBox SwapFreeCheckbox => FindViewById<CheckBox>(Resource.Id.SwapFreeCheckbox);

        private LinearLayout CollapsibleGroup => FindViewById<LinearLayout>(Resource.Id.CollapsibleGroup);
        private FrameLayout TitleGroup => FindViewById<FrameLayout>(Resource.Id.TitleGroup);
    }
}
