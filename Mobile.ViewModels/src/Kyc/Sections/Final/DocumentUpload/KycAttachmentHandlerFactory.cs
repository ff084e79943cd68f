/*
 * Builds one attachment handler per upload command. The four services captured at construction are
 * shared by every handler this factory creates. The file adapter, compressor and document
 * collection passed to Create differ per call, so one factory serves both the camera path and the
 * file-picker path.
 */
using Mobile.Domain.Services;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler;
using Mobile.ViewModels.Kyc.Sections.Final.Persistence;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Files.AttachmentHandlers;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public class KycAttachmentHandlerFactory : IKycAttachmentHandlerFactory
    {
        private readonly IDialogService _dialogService;
        private readonly IKycProfileDocumentCommandStorage _storage;
        private readonly IAttachmentValidationService _attachmentValidationService;
        private readonly IAppPermissionsService _appPermissionsService;

        public KycAttachmentHandlerFactory(IDialogService dialogService, IKycProfileDocumentCommandStorage storage,
            IAttachmentValidationService attachmentValidationService, IAppPermissionsService appPermissionsService)
        {
            _dialogService = dialogService;
            _storage = storage;
            _attachmentValidationService = attachmentValidationService;
            _appPermissionsService = appPermissionsService;
        }

        /// <summary>
        /// Returns a new handler on every call and caches nothing, so two calls with the same
        /// arguments give two independent handlers.
        /// </summary>
        public IKycAttachmentHandler Create(IFileAdapter fileAdapter, IFileCompressor fileCompressor,
            IKycProfileDocumentViewModelCollection kycProfileDocumentViewModelCollection)
        {
            return new KycAttachmentHandler(fileAdapter, fileCompressor, kycProfileDocumentViewModelCollection, _dialogService,
                _storage, _attachmentValidationService, _appPermissionsService);
        }
    }
}
