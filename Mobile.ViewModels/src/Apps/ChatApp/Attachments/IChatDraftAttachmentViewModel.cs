/*
 * A draft chat attachment, with its name, info text and the file itself.
 */
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatDraftAttachmentViewModel
    {
        string Name { get; }
        string Info { get; }

        IFile Attachment { get; }
    }
}
