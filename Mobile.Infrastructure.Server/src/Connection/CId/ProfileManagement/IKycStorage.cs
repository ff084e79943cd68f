/*
 * Loads, activates and updates the KYC record and submits documents for it, reporting readiness
 * through IReadyStatusProvider. Loading and updates return promises, document upload returns a
 * cancellable Task, and KycUpdated delivers new KYC messages.
 */
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Storage;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement
{
    public interface IKycStorage : IReadyStatusProvider
    {
        IPromise<GetObjectResult<ProtoCIDPellaroKyc>> LoadAsync();
        IPromise<ServerResult> ActivateAsync();
        event System.Action<ProtoCIDPellaroKyc> KycUpdated;
        System.Threading.Tasks.Task<RequestResult<ProtoCIDPellaroKycDocumentUploadUserRes>> SubmitDocumentAsync(string name, ProtoCIDPellaroKycDocumentType type, string content, IPublicCancellationToken token);
        IPromise<ServerResult> UpdateKycAsync(ProtoCIDPellaroKyc original, ProtoCIDPellaroKyc modified);
    }
}
