using System;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Context
{
    /// <summary>
    /// The position a screen works on. PositionUpdated and PositionRecalculated pass on the position's own
    /// events; ValueChanged fires when another position is set.
    /// </summary>
    public interface IPositionContext : IContext<IPosition>, IDisposable
    {
        event Action PositionUpdated;

        event Action PositionRecalculated;
    }
}
