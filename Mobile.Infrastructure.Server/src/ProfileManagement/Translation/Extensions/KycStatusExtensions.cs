/*
 * Maps the proto KYC status onto the domain Status enum with an explicit switch; only this
 * direction is provided here.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation.Extensions
{
    public static class KycStatusExtensions
    {
        public static Status ToDomain(this ProtoCIDPellaroKycStatus status)
        {
            switch (status)
            {
                case ProtoCIDPellaroKycStatus.Draft: return Status.Draft;
                case ProtoCIDPellaroKycStatus.Submitted: return Status.Submitted;
                case ProtoCIDPellaroKycStatus.Validated: return Status.Validated;
                case ProtoCIDPellaroKycStatus.Rejected: return Status.Rejected;
                case ProtoCIDPellaroKycStatus.RevisionRequired: return Status.RevisionRequired;
                case ProtoCIDPellaroKycStatus.Cancelled: return Status.Cancelled;
                // Any proto value without a case here becomes Status.None instead of throwing.
                default: return Status.None;
            }
        }
    }
}
