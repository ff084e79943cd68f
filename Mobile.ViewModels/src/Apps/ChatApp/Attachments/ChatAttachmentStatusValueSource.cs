/*
 * Implements an interface that declares no members, so it holds nothing.
 */
namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public class ChatAttachmentStatusValueSource : IChatAttachmentStatusValueSource
    {
    }
}
