/*
 * Declares a factory for attachment handlers. It takes the same three inputs as the attachment
 * command factory: a file adapter, a compressor, and the document view model collection.
 */
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycAttachmentHandlerFactory
    {
        IKycAttachmentHandler Create(
            IFileAdapter fileAdapter,
            IFileCompressor fileCompressor,
            IKycProfileDocumentViewModelCollection kycProfileDocumentViewModelCollection);
    }
}
