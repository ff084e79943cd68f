/*
 * Computes an integer risk score for a KYC profile.
 */
using Mobile.Domain.CId.ProfileManagement;

namespace Mobile.Domain.ProfileManagement
{
    public interface IKycProfileManagementRiskScoringProvider
    {
        int CalculateScore(IKycProfile kycProfile);
    }
}
