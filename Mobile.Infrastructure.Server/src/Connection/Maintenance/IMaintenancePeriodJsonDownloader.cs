/*
 * Fetches maintenance period info asynchronously, with a cancellation token.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Server.Connection.Maintenance
{
    public interface IMaintenancePeriodJsonDownloader
    {
        Task<IMaintenancePeriodInfo> GetPeriodInfo(IPublicCancellationToken cancellationToken);
    }
}
