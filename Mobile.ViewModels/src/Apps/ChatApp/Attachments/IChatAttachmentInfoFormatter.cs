/*
 * Formats a display info string from a file name and its size in bytes.
 */
namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatAttachmentInfoFormatter
    {
        string Format(string name, long sizeInBytes);
    }
}
