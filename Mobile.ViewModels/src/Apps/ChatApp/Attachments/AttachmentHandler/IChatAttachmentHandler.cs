using Mobile.ViewModels.Services.Files.AttachmentHandlers;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler
{
    /// <summary>
    /// Gets a file for the chat from the user and hands it to the chat's last attachment.
    /// </summary>
    public interface IChatAttachmentHandler : IAttachmentHandler
    {
    }
}
