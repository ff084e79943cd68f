using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Chat.Attachments
{
    public interface IChatAttachmentStorage
    {
        bool FileExists(string fileName);

        /// <summary>Path of a copy that the system viewer can open, or null when the file is unknown.</summary>
        Task<string> PrepareFileToOpen(string fileName);
    }
}
