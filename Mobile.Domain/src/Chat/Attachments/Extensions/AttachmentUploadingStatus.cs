/*
 * Progress of an attachment upload: in progress, failed or none.
 */
using System;

namespace Mobile.Domain.Chat.Attachments.Extensions
{
    public enum AttachmentUploadingStatus
    {
        InProgress,
        Failed,
        None,
    }
}
