using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Deals;
using Mobile.Domain.Trading.Orders;

namespace Mobile.Infrastructure.Server.Deals
{
    /// <summary>
    /// No position-details request is in the protocol, so a request fails.
    /// </summary>
    public class PositionDetailsService : IPositionDetailsService
    {
        public Task<Result<IPositionDetails>> GetPositionDetailsAsync(long positionId, IPublicCancellationToken publicCancellationToken)
        {
            return Task.FromResult<Result<IPositionDetails>>(new Error<IPositionDetails>());
        }
    }
}
