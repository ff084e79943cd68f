using System;
using System.Collections.Generic;

namespace Mobile.Domain.Trading.Positions
{
    /// <summary>
    /// Recalculates the profits of open positions and tells which positions were recalculated.
    /// </summary>
    public interface IPositionRecalculationService
    {
        event Action<IEnumerable<IPosition>> PositionsRecalculated;
    }
}
