/*
 * Class implementing the uploaded compressed image repository contract; it has no members.
 */
namespace Mobile.Domain.Chat.Attachments
{
    public class UploadedCompressedImageRepository : IUploadedCompressedImageRepository
    {
    }
}
