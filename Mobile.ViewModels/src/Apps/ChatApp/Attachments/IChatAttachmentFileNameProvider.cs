/*
 * Gives the file name for an attachment from its id and its name.
 */
namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatAttachmentFileNameProvider
    {
        string GetFileName(long attachmentId, string attachmentName);
    }
}
