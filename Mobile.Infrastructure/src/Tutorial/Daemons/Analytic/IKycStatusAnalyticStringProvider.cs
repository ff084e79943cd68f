/*
 * Produces a KYC status string for analytics, asynchronously and with cancellation.
 */
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.Daemons.Analytic
{
    public interface IKycStatusAnalyticStringProvider
    {
        Task<string> Get(IPublicCancellationToken publicCancellationToken);
    }
}
