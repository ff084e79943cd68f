/*
 * Holds image preview bytes for a message attachment. Dispose drops the reference by setting
 * ImagePreview to null.
 */
namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public class ChatMessageAttachmentImagePreviewViewModel : IChatMessageAttachmentImagePreviewViewModel
    {
        public ChatMessageAttachmentImagePreviewViewModel(byte[] imagePreview)
        {
            ImagePreview = imagePreview;
        }

        public byte[] ImagePreview { get; private set; }

        public void Dispose()
        {
            ImagePreview = null;
        }
    }
}
