/*
 * Reuses the start-copying warnings view model unchanged, only supplying the restart validator.
 * The warning list, account selection and culture handling all come from
 * StartCopyingWarningsViewModel.
 */
using Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying
{
    /// <summary>
    /// The start-copying warnings list, driven by the restart validator.
    /// </summary>
    public class RestartCopyingWarningsViewModel : StartCopyingWarningsViewModel, IRestartCopyingWarningsViewModel
    {
        public RestartCopyingWarningsViewModel(ICanRestartCopyValidator canRestartCopyValidator,
                                               ISelectedAccountProvider selectedAccountProvider,
                                               IWarningViewModelFactory warningViewModelFactory,
                                               ICurrentCultureService currentCultureService)
            : base(canRestartCopyValidator, selectedAccountProvider, warningViewModelFactory, currentCultureService)
        {
        }
    }
}
