/*
 * Source of the trader's open positions, with readiness and loading status. It also raises events
 * for closures by stop loss or take profit, each passing the position and the quote involved.
 */
using System;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Application.Events.Simple;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Diagnostics;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Trading.Positions
{
    /// <summary>
    /// The trader's open positions.
    /// </summary>
    public interface IPositionRepository : IReadyStatusProvider, Mobile.Domain.Repositories.ILoadingStatusProvider
    {
        IRepositoryItems<IPosition> Positions { get; }
        event Action<IPosition, Quote> PositionClosedByStopLoss;
        event Action<IPosition, Quote> PositionClosedByTakeProfit;

        /// <summary>
        /// Update notifications come as a simple event object rather than a plain event.
        /// </summary>
        ISimpleEvent<PositionUpdatedArgs> PositionUpdatedEvent { get; }

        /// <summary>Null when no open position has this id.</summary>
        IPosition GetPositionById(long positionId);
    }
}
