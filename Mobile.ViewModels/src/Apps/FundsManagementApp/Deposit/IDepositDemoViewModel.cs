/*
 * Demo account deposit form: the user enters amount and comment, and it shows account, currency
 * and balance in formatted and decimal form, with an apply command, asset digits from a value
 * source and validation from its base interface.
 */
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositDemoViewModel : IViewModelWithValidation
    {
        /// <summary>
        /// Nullable, so an empty field has a value; set through binding, as UsedImplicitly marks.
        /// </summary>
        [UsedImplicitly] decimal? Amount { get; set; }
        [CanBeNull] string Comment { get; set; }
        [CanBeNull] string DepositCurrencyName { get; }
        [NotNull] IMobileCommand ApplyCommand { get; }
        [CanBeNull] string Account { get; }
        [CanBeNull] string BalanceFormatted { get; }
        decimal BalanceAmount { get; }
        [NotNull] IValueSourceViewModel<int> AssetDigitsViewModel { get; }
    }
}
