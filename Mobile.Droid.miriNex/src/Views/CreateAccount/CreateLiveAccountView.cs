/*
 * Shows the live account form of ICreateLiveAccountViewModel. It is the demo form without the
 * deposit choice. Captions are set in Localize, and the currency combo box gets its item text in
 * OnLayoutCreated. The currency, advanced settings, summary and create button follow FormViewModel
 * through bindings.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Account;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CreateAccount.Live;

namespace Mobile.Droid.miriNex.Views.CreateAccount
{
    /// <summary>A new live trading account: its currency, the advanced settings (leverage, account type, swap-free), the summary and the create button.</summary>
    public class CreateLiveAccountView : BaseFullScreenFragment<ICreateLiveAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.create_live_account;

        /// <summary>
        /// Looked up by id on every access. These ids are the same ones the demo form uses, so this
        /// layout has to define them too.
        /// </summary>
        private TextView CurrencyTitleText => FindViewById<TextView>(Resource.Id.CreateAccount_CurrencyTitleText);
        private ComboBox CurrencyComboBox => FindViewById<ComboBox>(Resource.Id.CreateAccount_CurrencyComboBox);
        private AdvancedAccountSettingsView AdvancedSettings => FindViewById<AdvancedAccountSettingsView>(Resource.Id.CreateAccount_AdvancedSettings);
        private TextView SummaryText => FindViewById<TextView>(Resource.Id.CreateAccount_SummaryText);
        private Button CreateButton => FindViewById<Button>(Resource.Id.CreateAccount_CreateButton);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Currency strings are used as the item text as they are.
            CurrencyComboBox.Adapter.SetPlainTextItemView<string>(currency => currency);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            CurrencyTitleText.Text = MobileStrings.CreateAccountView_Currency;
            CreateButton.Text = MobileStrings.CreateAccount;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICreateLiveAccountViewModel>, ICreateLiveAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The advanced settings view gets its own sub view model as data context. The create
            // button's click and enabled state come from CreateAccountCommand through
            // BindClickAndEnability.
            bindingSet.BindComboBox(CurrencyComboBox, vm => vm.FormViewModel.Currencies, vm => vm.FormViewModel.Currency)
                      .BindDataContext(AdvancedSettings, vm => vm.FormViewModel.AdvancedAccountSettingsViewModel)
                      .BindText(SummaryText, vm => vm.FormViewModel.Summary)
                      .BindClickAndEnability(CreateButton, vm => vm.FormViewModel.CreateAccountCommand);
        }
    }
}
