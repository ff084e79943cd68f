/*
 * Builds an attachment command for one upload form. The handler is made from the given file
 * adapter, compressor and document collection. The command receives the shared cancellation token
 * factory and creates its own token from it. The command disposes the handler when it is disposed
 * itself.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public class KycAttachmentCommandFactory : IKycAttachmentCommandFactory
    {
        private readonly IKycAttachmentHandlerFactory _kycAttachmentHandlerFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        public KycAttachmentCommandFactory(IKycAttachmentHandlerFactory kycAttachmentHandlerFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _kycAttachmentHandlerFactory = kycAttachmentHandlerFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        public IKycAttachmentCommand Create(IFileAdapter photoAdapter, IFileCompressor fileCompressor,
            IKycProfileDocumentViewModelCollection profileDocumentViewModelCollection)
        {
            var handler = _kycAttachmentHandlerFactory.Create(photoAdapter, fileCompressor, profileDocumentViewModelCollection);
            return new KycAttachmentCommand(handler, _privateCancellationTokenFactory);
        }
    }
}
