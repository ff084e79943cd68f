/*
 * Holds the profile's document infos and reports changes through added, removed and cleared events
 * that carry the affected items. It also submits a named document's bytes and returns the request
 * result, and it is disposable.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Connection.Tasks;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public interface IKycProfileDocumentRepositoryItems : IDisposable
    {
        IEnumerable<IKycProfileDocumentInfo> Items { get; }

        event Action<IEnumerable<IKycProfileDocumentInfo>> ItemsAdded;

        event Action<IEnumerable<IKycProfileDocumentInfo>> ItemsRemoved;

        event Action Cleared;

        /// <summary>
        /// The result wraps the document upload response message, and the public token lets the
        /// caller cancel the request.
        /// </summary>
        Task<RequestResult<ProtoCIDPellaroKycDocumentUploadUserRes>> SubmitDocument(
            string documentName,
            byte[] documentData,
            IPublicCancellationToken token);
    }
}
