/*
 * Handles a file picked or photographed during KYC document upload by adding it to the shared
 * document view model collection. The base class calls Handle with the attachment and brackets
 * each file retrieval with the OnGetFileStarted and OnGetFileFinished hooks. This class uses those
 * hooks to set a flag in the document command storage while retrieval is in progress.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Extensions;
using Mobile.Domain.Services;
using Mobile.Domain.Services.Files;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Files.AttachmentHandlers;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload.AttachmentHandler
{
    /// <summary>
    /// Singleton, so the shared document collection and storage flag are the same across all
    /// callers.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IKycAttachmentHandler))]
    public sealed class KycAttachmentHandler : AttachmentHandlerBase, IKycAttachmentHandler
    {
        private readonly IDialogService _dialogService;
        private readonly IKycProfileDocumentViewModelCollection _kycProfileDocumentViewModelCollection;
        private readonly Persistence.IKycProfileDocumentCommandStorage _storage;

        public KycAttachmentHandler (IFileAdapter fileAdapter,
                                     IFileCompressor fileCompressor,
                                     IKycProfileDocumentViewModelCollection kycProfileDocumentViewModelCollection,
                                     IDialogService dialogService,
                                     Persistence.IKycProfileDocumentCommandStorage storage,
                                     IAttachmentValidationService attachmentValidationService,
                                     IAppPermissionsService appPermissionsService) :
            base(fileAdapter, fileCompressor, attachmentValidationService, appPermissionsService, dialogService)
        {
            _dialogService = dialogService;
            _storage = storage;
            _kycProfileDocumentViewModelCollection = kycProfileDocumentViewModelCollection;
        }

        /// <summary>
        /// Duplicates are rejected before creation: an attachment the collection already contains
        /// only produces an error dialog and is not added again.
        /// </summary>
        protected override async Task Handle (IFile attachment, IPublicCancellationToken token)
        {
            if (_kycProfileDocumentViewModelCollection.Contains(attachment))
            {
                await _dialogService.ShowMessageBoxAsync(MobileStrings.Error,
                                                         MobileStrings.TakePhoto_FileIsAlreadyExists,
                                                         MobileStrings.OK, token);
                return;
            }

            // Creation goes through the collection, which reports success or failure in its result
            // object.
            var createDocumentUploadResult = await _kycProfileDocumentViewModelCollection.Create(attachment, token);

            if(!createDocumentUploadResult.Succeed)
            {
                // Shows the error's own description when one exists, otherwise the generic
                // technical error text.
                await _dialogService.ShowMessageBoxAsync(MobileStrings.Error,
                                                         createDocumentUploadResult.Error?.Description ?? MobileStrings.TechnicalError, 
                                                         MobileStrings.OK, 
                                                         token);
            }
        }

        protected override void OnGetFileStarted()
        {
            // The base hook runs first, then the flag is raised.
            base.OnGetFileStarted();

            _storage.IsGetPhotoStarted = true;
        }

        protected override void OnGetFileFinished()
        {
            // Clears the flag after the base finishes, returning the storage to the
            // not-in-progress state.
            base.OnGetFileFinished();

            _storage.IsGetPhotoStarted = false;
        }
    }
}
