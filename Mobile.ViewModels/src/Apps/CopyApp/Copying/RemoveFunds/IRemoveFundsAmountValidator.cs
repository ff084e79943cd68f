/*
 * Marks the remove-funds amount validator type and adds no members to IAbstractValidator.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds
{
    public interface IRemoveFundsAmountValidator : IAbstractValidator
    {
    }
}
