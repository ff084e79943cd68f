/*
 * Converts KYC messages to domain profiles asynchronously with cancellation, and domain profiles
 * back to messages synchronously.
 */
using System.Threading.Tasks;
using Mobile.Domain.CId.ProfileManagement;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation
{
    public interface IKycProfileTranslator
    {
        Task<IKycProfile> ToDomainAsync(ProtoCIDPellaroKyc proto, IPublicCancellationToken cancellationToken);
        ProtoCIDPellaroKyc ToProto(KycProfile kycProfile);
    }
}
