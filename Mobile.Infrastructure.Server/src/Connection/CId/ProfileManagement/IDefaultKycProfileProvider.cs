/*
 * Supplies a default KYC profile and default validity information.
 */
using Mobile.Domain.CId.ProfileManagement;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement
{
    public interface IDefaultKycProfileProvider
    {
        KycProfile GetDefaultProfile();
        KycProfileValidityInformation GetDefaultProfileValidityInformation();
    }
}
