using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Services.Files;

namespace Mobile.Domain.Chat.Attachments
{
    public interface IChatUploadAttachmentService
    {
        /// <summary>The id of the uploaded file, or null when the upload failed.</summary>
        Task<long?> UploadAsync(IFile file, IPublicCancellationToken cancellationToken);
    }
}
