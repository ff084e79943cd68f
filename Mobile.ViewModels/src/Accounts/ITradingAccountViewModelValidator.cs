/*
 * Validator contract with no members beyond those of IAbstractValidator.
 */
namespace Mobile.ViewModels.Accounts
{
    public interface ITradingAccountViewModelValidator : Mobile.ViewModels.Validation.IAbstractValidator
    {
    }
}
