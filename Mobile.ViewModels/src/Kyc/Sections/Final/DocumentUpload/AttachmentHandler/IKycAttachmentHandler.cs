
/*
 * Attachment handler type for KYC document uploads; adds no members.
 */
namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler
{
    public interface IKycAttachmentHandler : Mobile.ViewModels.Services.Files.AttachmentHandlers.IAttachmentHandler
    {
    }
}
