using System;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Infrastructure.Server.Repositories.Positions.Calculations
{
    public interface IRecalculatedPositionsStorage
    {
        /// <summary>
        /// Raised for a position whose values must be calculated again.
        /// </summary>
        event Action<IPosition> RecalculationNeeded;
    }
}
