/*
 * Keeps an observable list of single-document view models for one document type in step with the
 * repository items. The list starts from the items present at construction, then follows their
 * added, removed and cleared events, matching entries by name. Create puts an in-progress entry
 * into the list while the upload runs, then either removes it on failure or marks it uploaded. The
 * UI reads the list through a UI-thread wrapper.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    /// <summary>
    /// The documents of one type: those already in the profile (with a warning state when the server
    /// found them invalid) and those being uploaded, which give way to the profile's entry once it arrives.
    /// </summary>
    public sealed class KycProfileDocumentViewModelCollection : IKycProfileDocumentViewModelCollection
    {
        private readonly ObservableCollection<IKycProfileSingleDocumentViewModel> _documents =
            new ObservableCollection<IKycProfileSingleDocumentViewModel>();
        private readonly IKycProfileDocumentRepositoryItems _repositoryItems;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public KycProfileDocumentViewModelCollection(IKycProfileDocumentRepositoryItems repositoryItems, IUIThreadDispatcher uiThreadDispatcher)
        {
            _repositoryItems = repositoryItems;
            _uiThreadDispatcher = uiThreadDispatcher;

            foreach (var document in _repositoryItems.Items)
            {
                _documents.Add(CreateViewModel(document));
            }

            _repositoryItems.ItemsAdded += OnItemsAdded;
            _repositoryItems.ItemsRemoved += OnItemsRemoved;
            // Method-group delegates on the same instance compare equal, so the matching -= in
            // Dispose removes this handler.
            _repositoryItems.Cleared += _documents.Clear;
        }

        /// <summary>
        /// Matches by name only, so a new file with the same name as an existing document counts as
        /// contained, whatever its content.
        /// </summary>
        public bool Contains(IFile file)
        {
            return _documents.Any(document => document.Name == file.Name);
        }

        public IUIThreadCollection<IKycProfileSingleDocumentViewModel> AsUIThreadCollection()
        {
            return new UIThreadCollection<IKycProfileSingleDocumentViewModel>(_uiThreadDispatcher, _documents);
        }

        public async Task<RequestResult<ProtoCIDPellaroKycDocumentUploadUserRes>> Create(IFile file, IPublicCancellationToken token)
        {
            // The in-progress entry is added before the request, so the document shows at once
            // while it uploads.
            var uploading = new KycProfileSingleDocumentViewModel(file.Name, KycProfileDocumentState.InProggress);
            _documents.Add(uploading);

            var result = await _repositoryItems.SubmitDocument(file.Name, file.Data, token);
            // If the profile's entry with this name arrived during the await, OnItemsAdded has
            // already swapped out the in-progress entry, so Remove here finds nothing.
            if (!result.Succeed)
            {
                _documents.Remove(uploading);
            }
            else if (uploading.State == KycProfileDocumentState.InProggress)
            {
                uploading.State = KycProfileDocumentState.Uploaded;
            }

            return result;
        }

        private static IKycProfileSingleDocumentViewModel CreateViewModel(IKycProfileDocumentInfo document)
        {
            return new KycProfileSingleDocumentViewModel(document.Name,
                document.IsValid ? KycProfileDocumentState.Uploaded : KycProfileDocumentState.HasWarning);
        }

        private void OnItemsAdded(IEnumerable<IKycProfileDocumentInfo> documents)
        {
            foreach (var document in documents)
            {
                // Any entry with the same name, such as an in-progress upload, is replaced by one
                // built from the profile's document, so each name appears only once.
                var existing = _documents.FirstOrDefault(viewModel => viewModel.Name == document.Name);
                if (existing != null)
                {
                    _documents.Remove(existing);
                }

                _documents.Add(CreateViewModel(document));
            }
        }

        private void OnItemsRemoved(IEnumerable<IKycProfileDocumentInfo> documents)
        {
            foreach (var document in documents)
            {
                var existing = _documents.FirstOrDefault(viewModel => viewModel.Name == document.Name);
                if (existing != null)
                {
                    _documents.Remove(existing);
                }
            }
        }

        public void Dispose()
        {
            _repositoryItems.ItemsAdded -= OnItemsAdded;
            _repositoryItems.ItemsRemoved -= OnItemsRemoved;
            _repositoryItems.Cleared -= _documents.Clear;
        }
    }
}
