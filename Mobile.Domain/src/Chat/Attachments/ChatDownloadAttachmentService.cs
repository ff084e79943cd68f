/*
 * Implementation of the chat download attachment contract that declares no members.
 */
namespace Mobile.Domain.Chat.Attachments
{
    public class ChatDownloadAttachmentService : IChatDownloadAttachmentService
    {
    }
}
