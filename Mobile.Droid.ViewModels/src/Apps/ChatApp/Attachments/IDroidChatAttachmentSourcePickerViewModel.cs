/*
 * Contract the attachment picker dialog binds to: commands for camera, gallery and file sources, a
 * command for touches outside the dialog, and the dialog and analytics roles.
 */
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Analytic;
using Core.Binding.Core;

namespace Mobile.Droid.ViewModels.Apps.ChatApp.Attachments
{
    public interface IDroidChatAttachmentSourcePickerViewModel : IDialogViewModel, IAnalyticIdProvider
    {
        IChatAttachmentCommand TakePhotoCommand { get; }
        IChatAttachmentCommand PickImageCommand { get; }
        IChatAttachmentCommand PickFileCommand { get; }
        IMobileCommand TouchedOutsideCommand { get; }
    }
}
