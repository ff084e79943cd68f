/*
 * Marker for the start-copying view model validator, with no members of its own.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
    public interface IStartCopyingViewModelValidator : IAbstractValidator
    {
    }
}
