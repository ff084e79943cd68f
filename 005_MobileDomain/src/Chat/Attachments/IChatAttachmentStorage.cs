using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Chat.Attachments
{
    public interface IChatAttachmentStorage
    {
        bool FileExists(string fileName);
    }
}
