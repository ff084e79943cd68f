/*
 * Shows the demo account form of ICreateDemoAccountViewModel. Fixed captions are set in Localize,
 * and the two combo boxes get their item text in OnLayoutCreated. Everything else follows the view
 * model's FormViewModel through bindings. The advanced settings view is bound to its own sub view
 * model rather than to fields here, and the create button follows CreateAccountCommand.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Account;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.CreateAccount.Demo;

namespace Mobile.Droid.miriNex.Views.CreateAccount
{
    /// <summary>A new demo trading account: its currency, its starting balance (one of the offered deposits), the advanced settings (leverage, account type, swap-free), the summary and the create button.</summary>
    public class CreateDemoAccountView : BaseFullScreenFragment<ICreateDemoAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.create_demo_account;

        /// <summary>
        /// Each view property searches the layout again on every access; no view is cached.
        /// </summary>
        private TextView CurrencyTitleText => FindViewById<TextView>(Resource.Id.CreateAccount_CurrencyTitleText);
        private ComboBox CurrencyComboBox => FindViewById<ComboBox>(Resource.Id.CreateAccount_CurrencyComboBox);
        private TextView DepositTitleText => FindViewById<TextView>(Resource.Id.CreateAccount_DepositTitleText);
        private ComboBox DepositComboBox => FindViewById<ComboBox>(Resource.Id.CreateAccount_DepositComboBox);
        private AdvancedAccountSettingsView AdvancedSettings => FindViewById<AdvancedAccountSettingsView>(Resource.Id.CreateAccount_AdvancedSettings);
        private TextView SummaryText => FindViewById<TextView>(Resource.Id.CreateAccount_SummaryText);
        private Button CreateButton => FindViewById<Button>(Resource.Id.CreateAccount_CreateButton);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // Currencies are strings and are shown as they are.
            CurrencyComboBox.Adapter.SetPlainTextItemView<string>(currency => currency);
            // Deposits are decimals, shown with group separators and no decimal places in the
            // current culture. For example, 10000 shows as "10,000" under an English culture.
            DepositComboBox.Adapter.SetPlainTextItemView<decimal>(deposit => deposit.ToString("N0"));
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            // Only these three captions are fixed here. The summary text and the combo box
            // contents come from the bindings below.
            CurrencyTitleText.Text = MobileStrings.CreateAccountView_Currency;
            DepositTitleText.Text = MobileStrings.DepositAsNoun;
            CreateButton.Text = MobileStrings.CreateAccount;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICreateDemoAccountViewModel>, ICreateDemoAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Each combo box gets its item list and its chosen value from FormViewModel. The
            // deposit can be picked only from DepositViewModel's predefined values.
            bindingSet.BindComboBox(CurrencyComboBox, vm => vm.FormViewModel.Currencies, vm => vm.FormViewModel.Currency)
                      .BindComboBox(DepositComboBox, vm => vm.FormViewModel.DepositViewModel.PredefinedValues, vm => vm.FormViewModel.DepositViewModel.Value)
                      .BindDataContext(AdvancedSettings, vm => vm.FormViewModel.AdvancedAccountSettingsViewModel)
                      .BindText(SummaryText, vm => vm.FormViewModel.Summary)
                      .BindClickAndEnability(CreateButton, vm => vm.FormViewModel.CreateAccountCommand);
        }
    }
}
