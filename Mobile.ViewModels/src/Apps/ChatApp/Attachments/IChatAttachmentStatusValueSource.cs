/*
 * Declares no members; it serves as a type marker.
 */
namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatAttachmentStatusValueSource
    {
    }
}
