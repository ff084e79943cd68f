using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    /// <summary>
    /// Lets the user pick where a chat attachment comes from (camera, gallery, files).
    /// </summary>
    public interface IChatShowAttachmentSourcePickerCommand : IMobileCommand
    {
    }
}
