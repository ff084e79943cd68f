/*
 * Wraps a file attached to a draft message and computes its info text once, from the name and data
 * length.
 */
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public class ChatDraftAttachmentViewModel : IChatDraftAttachmentViewModel
    {
        public ChatDraftAttachmentViewModel(IFile attachment, IChatAttachmentInfoFormatter infoFormatter)
        {
            Attachment = attachment;
            // A file whose Data is null counts as 0 bytes, which gives "name (0 KB)".
            Info = infoFormatter.Format(attachment.Name, attachment.Data?.LongLength ?? 0);
        }

        public string Name => Attachment.Name;

        public string Info { get; }

        public IFile Attachment { get; }
    }
}
