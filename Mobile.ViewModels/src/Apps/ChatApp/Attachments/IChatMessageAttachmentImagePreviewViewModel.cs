/*
 * A disposable holder of an attachment's image preview as raw bytes.
 */
using System;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    public interface IChatMessageAttachmentImagePreviewViewModel
        : IDisposable
    {
        byte[] ImagePreview { get; }
    }
}
