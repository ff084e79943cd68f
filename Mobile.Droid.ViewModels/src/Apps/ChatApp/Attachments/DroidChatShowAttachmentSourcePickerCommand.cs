/*
 * Opens the chat attachment source picker by pushing DroidChatAttachmentSourcePickerViewModel with
 * no parameter; the push happens in ExecuteForMainThread, which MobileCommandBase calls.
 */
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Apps.ChatApp.Attachments
{
    public class DroidChatShowAttachmentSourcePickerCommand : MobileCommandBase, IChatShowAttachmentSourcePickerCommand
    {
        private readonly INavigationService _navigationService;

        public DroidChatShowAttachmentSourcePickerCommand(
            INavigationService navigationService) : base(true, false)
        {
            _navigationService = navigationService;
        }

        protected override void ExecuteForMainThread()
        {
            _navigationService.Push(typeof(DroidChatAttachmentSourcePickerViewModel), null);
        }
    }
}
