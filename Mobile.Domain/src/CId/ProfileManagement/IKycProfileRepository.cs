/*
 * Owns the profile, its validity flags and its uploaded documents. Save and ActivateAccount return
 * promises of a server result. SubmitDocument sends raw bytes as a cancellable task. The owner
 * must dispose the repository.
 */
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Countries;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.CId.ProfileManagement
{
    public interface IKycProfileRepository : IReadyStatusProvider, ILoadingStatusProvider, IDisposable
    {
        IKycProfile KycProfile { get; }
        IKycProfileValidityInformation KycProfileValidityInformation { get; }
        IRepositoryItems<IKycProfileDocumentInfo> Documents { get; }
        IPromise<ServerResult> Save();
        IPromise<ServerResult> ActivateAccount();
        /// <summary>
        /// The content is the whole document as one byte array, so a large file is held fully in
        /// memory before it is sent.
        /// </summary>
        Task<RequestResult<ProtoCIDPellaroKycDocumentUploadUserRes>> SubmitDocument(string name, DocumentType type, byte[] content, IPublicCancellationToken token);
    }
}
