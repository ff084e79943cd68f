using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    /// <summary>
    /// Whether an attachment of the document upload is being compressed or sent.
    /// </summary>
    public interface IKycAttachmentProcessingStatusProvider : ICompressingStatusProvider
    {
    }
}
