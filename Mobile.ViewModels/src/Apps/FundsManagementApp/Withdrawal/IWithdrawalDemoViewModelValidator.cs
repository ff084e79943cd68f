/*
 * Validator contract for the demo withdrawal view model, adding nothing to IAbstractValidator.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    public interface IWithdrawalDemoViewModelValidator : IAbstractValidator
    {
    }
}
