/*
 * Loads explanation text by country, asynchronously and with cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Kyc.Properties
{
    public interface IKycExplanationTextRepository
    {
        Task<string> GetExplanationStringByCountryAsync(CancellationToken cancellationToken);
    }
}
