using System;

namespace Mobile.Domain.Chat.Attachments
{
    public interface IChatAttachmentStatusProvider
    {
        AttachmentStatus GetStatus(long attachmentId, string attachmentName);

        /// <summary>Raised with the id of the attachment whose status may have changed.</summary>
        event Action<long> Changed;
    }
}
