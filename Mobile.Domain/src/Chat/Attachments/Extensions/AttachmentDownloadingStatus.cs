/*
 * Progress of an attachment download: in progress, failed or none.
 */
using System;

namespace Mobile.Domain.Chat.Attachments.Extensions
{
    public enum AttachmentDownloadingStatus
    {
        InProgress,
        Failed,
        None,
    }
}
