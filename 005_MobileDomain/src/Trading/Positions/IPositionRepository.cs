using Mobile.Domain.Application.Events.Simple;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Diagnostics;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Trading.Positions
{
    /// <summary>
    /// The trader's open positions.
    /// </summary>
    public interface IPositionRepository : IReadyStatusProvider
    {
        IRepositoryItems<IPosition> Positions { get; }

        ISimpleEvent<PositionUpdatedArgs> PositionUpdatedEvent { get; }

        /// <summary>Null when no open position has this id.</summary>
        IPosition GetPositionById(long positionId);
    }
}
