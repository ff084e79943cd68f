/*
 * Wires the upload form of one document type. It builds a document collection from the repository
 * items, exposes that collection to the UI as a UI-thread view, and creates two commands that both
 * feed the same collection.
 */
using Core.Container;
using Core.Tools.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Files.Adapters;
using Mobile.ViewModels.Services.Files.Compressors;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    /// <summary>
    /// Upload form of one document type: a photo taken with the camera is compressed, a picked file is sent
    /// as it is; both land in Documents.
    /// </summary>
    public class KycProfileDocumentUploadFormViewModel : ViewModel, IKycProfileDocumentUploadFormViewModel
    {
        private readonly IKycProfileDocumentViewModelCollection _documentViewModelCollection;

        public KycProfileDocumentUploadFormViewModel(IKycProfileDocumentRepositoryItems repositoryItems,
            IKycAttachmentProcessingStatusProvider processingStatusProvider,
            IKycAttachmentCommandFactory kycAttachmentCommandFactory,
            ITakePhotoAdapter takePhotoAdapter,
            IPickFileAdapter pickFileAdapter,
            IFactory<ICompressingStatusProvider, IMediaFileCompressor> mediaFileCompressorFactory,
            IDummyFileCompressor dummyFileCompressor,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            // The form owns this collection and disposes it; both commands receive it, so
            // documents added through either command appear in the same list.
            _documentViewModelCollection = new KycProfileDocumentViewModelCollection(repositoryItems, uiThreadDispatcher);
            Documents = _documentViewModelCollection.AsUIThreadCollection();
            // The camera path gets a media compressor created with the shared processing status
            // provider; the picker path below gets the dummy compressor instead.
            TakeDocumentCommand = kycAttachmentCommandFactory.Create(takePhotoAdapter, mediaFileCompressorFactory.Create(processingStatusProvider),
                _documentViewModelCollection);
            PickDocumentCommand = kycAttachmentCommandFactory.Create(pickFileAdapter, dummyFileCompressor, _documentViewModelCollection);
        }

        public IAsyncMobileCommand TakeDocumentCommand { get; }

        public IAsyncMobileCommand PickDocumentCommand { get; }

        public IUIThreadCollection<IKycProfileSingleDocumentViewModel> Documents { get; }

        /// <summary>
        /// The commands are disposed first, then the UI-thread view, then the collection itself,
        /// which drops its subscriptions to the repository items.
        /// </summary>
        public void Dispose()
        {
            TakeDocumentCommand.Dispose();
            PickDocumentCommand.Dispose();
            Documents.Dispose();
            _documentViewModelCollection.Dispose();
        }
    }
}
