using System.Threading.Tasks;

namespace Mobile.Domain.Chat.Attachments
{
    /// <summary>
    /// Opens an attachment file with the system viewer.
    /// </summary>
    public interface IAttachmentPreviewService
    {
        Task PreviewAsync(string fileWithPath);
    }
}
