/*
 * Validator contract for the demo deposit view model, adding nothing to IAbstractValidator.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositDemoViewModelValidator : IAbstractValidator
    {
    }
}
