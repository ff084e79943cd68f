/*
 * Binds the withdrawal tab to its view model. A demo form with account, available amount,
 * currency, amount, comment and an apply button is shown for a Demo environment, and a live view
 * is shown for a Live one. The live view gets WithdrawalLiveViewModel as its data context, while
 * the demo fields bind into WithdrawalDemoViewModel.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Domain.Account;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp
{
    /// <summary>
    /// The withdrawal tab: on a demo account the form that takes money from the balance, on a live account
    /// the broker's withdrawal page.
    /// </summary>
    public class WithdrawalTabView : TabFragment<IWithdrawalTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.funds_withdrawal_tab;

        /// <summary>
        /// Each of these properties repeats its lookup by id on every access.
        /// </summary>
        private View Demo => FindViewById<View>(Resource.Id.FundsWithdrawalTab_Demo);
        private TextView AccountTextView => FindViewById<TextView>(Resource.Id.FundsWithdrawalTab_AccountTextView);
        private TextView BalanceTextView => FindViewById<TextView>(Resource.Id.FundsWithdrawalTab_BalanceTextView);
        private TextView CurrencyTextView => FindViewById<TextView>(Resource.Id.FundsWithdrawalTab_CurrencyTextView);
        private EditText AmountEditText => FindViewById<EditText>(Resource.Id.FundsWithdrawalTab_AmountEditText);
        private EditText CommentEditText => FindViewById<EditText>(Resource.Id.FundsWithdrawalTab_CommentEditText);
        private Button ApplyButton => FindViewById<Button>(Resource.Id.FundsWithdrawalTab_ApplyButton);
        private FundsManagementLiveView Live => FindViewById<FundsManagementLiveView>(Resource.Id.FundsWithdrawalTab_Live);

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The apply button's label is set in code from the localized verb, after the base
            // localization has run.
            ApplyButton.Text = MobileStrings.WithdrawalAsVerb;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IWithdrawalTabViewModel>, IWithdrawalTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Both panels follow the same EnvironmentType and each is Gone unless its own value
            // matches, so a type that is neither Demo nor Live hides both. The balance field shows
            // AvailableForWithdrawalFormatted, not the full balance as on the deposit tab. Amount
            // is two-way through DecimalToStringConverter with its Amount error shown by
            // BindError. The apply button's click and enabled state follow ApplyCommand.
            bindingSet.BindOneWay(Demo, (v, type) => v.Visibility = type == EnvironmentType.Demo ? ViewStates.Visible : ViewStates.Gone, vm => vm.EnvironmentType)
                      .BindOneWay(Live, (v, type) => v.Visibility = type == EnvironmentType.Live ? ViewStates.Visible : ViewStates.Gone, vm => vm.EnvironmentType)
                      .BindDataContext(Live, vm => vm.WithdrawalLiveViewModel)
                      .BindText(AccountTextView, vm => vm.WithdrawalDemoViewModel.Account)
                      .BindText(BalanceTextView, vm => vm.WithdrawalDemoViewModel.AvailableForWithdrawalFormatted)
                      .BindText(CurrencyTextView, vm => vm.WithdrawalDemoViewModel.DepositCurrencyName)
                      .BindProperty(AmountEditText, v => v.Text, vm => vm.WithdrawalDemoViewModel.Amount, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindError(AmountEditText, vm => vm.WithdrawalDemoViewModel, form => form.Amount)
                      .BindProperty(CommentEditText, v => v.Text, vm => vm.WithdrawalDemoViewModel.Comment, BindingMode.TwoWay)
                      .BindClickAndEnability(ApplyButton, vm => vm.WithdrawalDemoViewModel.ApplyCommand);
        }
    }
}
