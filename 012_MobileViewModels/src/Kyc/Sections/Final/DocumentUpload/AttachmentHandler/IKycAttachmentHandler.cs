
namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler
{
    public interface IKycAttachmentHandler
    {
    }
}
