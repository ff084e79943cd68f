/*
 * Runs the appropriateness test on a KYC profile. It returns the score through an out parameter
 * and a nullable pass flag, reports readiness and can be disposed.
 */
using System;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.ProfileManagement
{
    public interface IKycProfileManagementAppropriatenessTestService : IReadyStatusProvider, IDisposable
    {
        // success null -- undefined  score
        bool? TryPass(IKycProfile kycProfile, out int score);
    }
}
