/*
 * Marks the restart-copying amount validator; RestartCopyingAmountValidator is exported under this
 * interface.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying
{
    public interface IRestartCopyingAmountValidator : IAbstractValidator
    {
    }
}
