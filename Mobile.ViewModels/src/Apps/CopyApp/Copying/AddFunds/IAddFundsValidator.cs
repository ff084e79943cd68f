/*
 * Adds no members to IAbstractValidator. It only gives add-funds validators a type of their own.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds
{
    public interface IAddFundsValidator : IAbstractValidator
    {
    }
}
