/*
 * Narrows the profile repository's document list to one document type. Items reads the repository
 * on each access and filters it. The three repository events are re-raised carrying only the
 * documents of this type, and SubmitDocument forwards an upload to the repository tagged with this
 * type. The subscriptions made in the constructor last until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.ProfileManagement;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    /// <summary>
    /// The profile's uploaded documents of one type, with the repository's change events filtered to
    /// that type; submitted documents get the type.
    /// </summary>
    public sealed class KycProfileDocumentRepositoryItems : IKycProfileDocumentRepositoryItems
    {
        private readonly DocumentType _documentType;
        private readonly IKycProfileRepository _kycProfileRepository;

        public KycProfileDocumentRepositoryItems(DocumentType documentType, IKycProfileRepository kycProfileRepository)
        {
            _documentType = documentType;
            _kycProfileRepository = kycProfileRepository;

            _kycProfileRepository.Documents.ItemsAdded += OnItemsAdded;
            _kycProfileRepository.Documents.ItemsRemoved += OnItemsRemoved;
            _kycProfileRepository.Documents.Cleared += OnCleared;
        }

        /// <summary>
        /// Filtered and copied to an array on each read, so callers get a snapshot that later
        /// repository changes do not alter.
        /// </summary>
        public IEnumerable<IKycProfileDocumentInfo> Items => _kycProfileRepository.Documents.Where(IsOfType).ToArray();

        public event Action<IEnumerable<IKycProfileDocumentInfo>> ItemsAdded;

        public event Action<IEnumerable<IKycProfileDocumentInfo>> ItemsRemoved;

        public event Action Cleared;

        /// <summary>
        /// The caller supplies only the name and the bytes; the document type comes from this
        /// instance.
        /// </summary>
        public Task<RequestResult<ProtoCIDPellaroKycDocumentUploadUserRes>> SubmitDocument(string documentName, byte[] documentData,
            IPublicCancellationToken token)
        {
            return _kycProfileRepository.SubmitDocument(documentName, _documentType, documentData, token);
        }

        private bool IsOfType(IKycProfileDocumentInfo document) => document.Type == _documentType;

        private void OnItemsAdded(IReadOnlyCollection<IKycProfileDocumentInfo> items)
        {
            var ofType = items.Where(IsOfType).ToArray();
            // Empty batches are not forwarded: a batch of three documents of other types raises no
            // ItemsAdded here.
            if (ofType.Length > 0)
            {
                ItemsAdded?.Invoke(ofType);
            }
        }

        private void OnItemsRemoved(IReadOnlyCollection<IKycProfileDocumentInfo> items)
        {
            var ofType = items.Where(IsOfType).ToArray();
            if (ofType.Length > 0)
            {
                ItemsRemoved?.Invoke(ofType);
            }
        }

        /// <summary>
        /// Clearing carries no documents to filter, so it is always forwarded.
        /// </summary>
        private void OnCleared() => Cleared?.Invoke();

        public void Dispose()
        {
            _kycProfileRepository.Documents.ItemsAdded -= OnItemsAdded;
            _kycProfileRepository.Documents.ItemsRemoved -= OnItemsRemoved;
            _kycProfileRepository.Documents.Cleared -= OnCleared;
        }
    }
}
