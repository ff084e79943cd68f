/*
 * A modeless confirmation dialog that takes its title and content from the caller. The base
 * receives OK as the first button text and an empty string as the second. The caller's completion
 * source, typed by DialogButton, goes to the base unchanged. The view model also implements
 * IViewModelWithAllowedCircularNavigation.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs
{
    public class PriceAlertDialogViewModel : ModelessConfirmationDialogFragmentViewModel,
                                             IViewModelWithAllowedCircularNavigation
    {
        public PriceAlertDialogViewModel(
            TaskCompletionSource<DialogButton> taskCompletionSource,
            string title,
            string content,
            INavigationService navigationService,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory)
            : base(taskCompletionSource,
                   title,
                   content,
                   MobileStrings.OK,
                   string.Empty,
                   navigationService,
                   asyncMobileRelayCommandFactory)
        {
        }
    }
}
