/*
 * Turns the user's KYC profile status into a fixed camel-case label for analytics. Get first waits
 * for the KYC profile repository to be ready, then reads the current profile status and maps each
 * of the five handled statuses to its own string.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Extensions;
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Tutorial.Daemons.Analytic
{
    public interface IKycStatusAnalyticStringProvider
    {
        Task<string> Get(IPublicCancellationToken publicCancellationToken);
    }

    [Export(typeof(IKycStatusAnalyticStringProvider))]
    [InstancePerContainer]
    public class KycStatusAnalyticStringProvider : IKycStatusAnalyticStringProvider
    {
        private readonly IKycProfileRepository _kycProfileRepository;

        public KycStatusAnalyticStringProvider(IKycProfileRepository kycProfileRepository)
        {
            _kycProfileRepository = kycProfileRepository;
        }

        public async Task<string> Get(IPublicCancellationToken publicCancellationToken)
        {
            // The status is read only after ReadyAsync completes. The caller's cancellation token
            // applies only to this wait.
            await _kycProfileRepository.ReadyAsync(publicCancellationToken);
            var kycStatus = _kycProfileRepository.KycProfile.Status;
            switch (kycStatus)
            {
                case Status.Draft:
                    return "draft";
                case Status.RevisionRequired:
                    return "revisionRequired";
                case Status.Validated:
                    return "validated";
                case Status.Submitted:
                    return "submitted";
                case Status.Rejected:
                    return "rejected";
                default:
                    // Any other Status value ends the call with an ArgumentException whose message
                    // is the value's name. No fallback label is returned.
                    throw new ArgumentException(kycStatus.ToString());
            }
        }
    }
}
