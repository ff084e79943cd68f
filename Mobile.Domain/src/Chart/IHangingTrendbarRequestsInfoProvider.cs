/*
 * Reports per symbol id whether trend bar requests are hanging, and raises StatusChanged with that
 * id.
 */
using Mobile.Domain.Application.Ready;
using System;

namespace Mobile.Domain.Chart
{
    public interface IHangingTrendbarRequestsInfoProvider : IReadyStatusProviderExtended
    {
        event Action<long> StatusChanged;

        bool HasHangingRequests( long symbolId );
    }
}
