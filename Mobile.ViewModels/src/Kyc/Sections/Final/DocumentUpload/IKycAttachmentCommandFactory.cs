/*
 * Declares a factory that creates an attachment command from a file adapter, a file compressor,
 * and the document view model collection the command works against.
 */
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycAttachmentCommandFactory
    {
        IKycAttachmentCommand Create(
            IFileAdapter photoAdapter,
            IFileCompressor fileCompressor,
            IKycProfileDocumentViewModelCollection profileDocumentViewModelCollection);
    }
}
