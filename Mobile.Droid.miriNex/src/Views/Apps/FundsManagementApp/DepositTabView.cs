/*
 * Binds the deposit tab to its view model. A demo form with account, balance, currency, amount,
 * comment and an apply button is shown for a Demo environment, and a live view is shown for a Live
 * one. The live view gets DepositLiveViewModel as its data context, while the demo fields bind
 * into DepositDemoViewModel.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Domain.Account;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp
{
    /// <summary>
    /// The deposit tab: on a demo account the form that adds money to the balance, on a live account
    /// the broker's deposit page.
    /// </summary>
    public class DepositTabView : TabFragment<IDepositTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.funds_deposit_tab;

        /// <summary>
        /// Each of these properties repeats its lookup by id on every access.
        /// </summary>
        private View Demo => FindViewById<View>(Resource.Id.FundsDepositTab_Demo);
        private TextView AccountTextView => FindViewById<TextView>(Resource.Id.FundsDepositTab_AccountTextView);
        private TextView BalanceTextView => FindViewById<TextView>(Resource.Id.FundsDepositTab_BalanceTextView);
        private TextView CurrencyTextView => FindViewById<TextView>(Resource.Id.FundsDepositTab_CurrencyTextView);
        private EditText AmountEditText => FindViewById<EditText>(Resource.Id.FundsDepositTab_AmountEditText);
        private EditText CommentEditText => FindViewById<EditText>(Resource.Id.FundsDepositTab_CommentEditText);
        private Button ApplyButton => FindViewById<Button>(Resource.Id.FundsDepositTab_ApplyButton);
        private FundsManagementLiveView Live => FindViewById<FundsManagementLiveView>(Resource.Id.FundsDepositTab_Live);

        protected override void Localize(View view)
        {
            base.Localize(view);
            // The apply button's label is set in code from the localized verb, after the base
            // localization has run.
            ApplyButton.Text = MobileStrings.DepositAsVerb;
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IDepositTabViewModel>, IDepositTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Both panels follow the same EnvironmentType, and each sets Gone unless its own value
            // matches, so a type that is neither Demo nor Live hides both. Amount is two-way
            // through DecimalToStringConverter, and BindError shows the form's Amount error on
            // that field. Comment is two-way without a converter. The apply button's click and
            // enabled state follow ApplyCommand.
            bindingSet.BindOneWay(Demo, (v, type) => v.Visibility = type == EnvironmentType.Demo ? ViewStates.Visible : ViewStates.Gone, vm => vm.EnvironmentType)
                      .BindOneWay(Live, (v, type) => v.Visibility = type == EnvironmentType.Live ? ViewStates.Visible : ViewStates.Gone, vm => vm.EnvironmentType)
                      .BindDataContext(Live, vm => vm.DepositLiveViewModel)
                      .BindText(AccountTextView, vm => vm.DepositDemoViewModel.Account)
                      .BindText(BalanceTextView, vm => vm.DepositDemoViewModel.BalanceFormatted)
                      .BindText(CurrencyTextView, vm => vm.DepositDemoViewModel.DepositCurrencyName)
                      .BindProperty(AmountEditText, v => v.Text, vm => vm.DepositDemoViewModel.Amount, BindingMode.TwoWay, DecimalToStringConverter.Instance)
                      .BindError(AmountEditText, vm => vm.DepositDemoViewModel, form => form.Amount)
                      .BindProperty(CommentEditText, v => v.Text, vm => vm.DepositDemoViewModel.Comment, BindingMode.TwoWay)
                      .BindClickAndEnability(ApplyButton, vm => vm.DepositDemoViewModel.ApplyCommand);
        }
    }
}
