/*
 * Demo account withdrawal form, shaped like the deposit form but showing the amount available for
 * withdrawal instead of the balance.
 */
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    public interface IWithdrawalDemoViewModel : IViewModelWithValidation
    {
        [UsedImplicitly] decimal? Amount { get; set; }
        [CanBeNull] string Comment { get; set; }
        [CanBeNull] string DepositCurrencyName { get; }
        [NotNull] IMobileCommand ApplyCommand { get; }
        [CanBeNull] string Account { get; }
        [CanBeNull] string AvailableForWithdrawalFormatted { get; }
        /// <summary>
        /// Raw decimal next to the formatted string, for code that needs the number itself.
        /// </summary>
        decimal AvailableForWithdrawalAmount { get; }
        [NotNull] IValueSourceViewModel<int> AssetDigitsViewModel { get; }
    }
}
