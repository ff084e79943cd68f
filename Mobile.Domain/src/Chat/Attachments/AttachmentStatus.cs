/*
 * States a chat attachment can be in around uploading and downloading.
 */
using System;

namespace Mobile.Domain.Chat.Attachments
{
    public enum AttachmentStatus
    {
        Uploading,
        Failed,
        ReadyToDownload,
        Downloaded,
    }
}
