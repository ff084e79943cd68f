/*
 * Tells whether aggregated position mode is on; Changed passes the new value.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using System;

namespace Mobile.Domain.Trading.Positions.Aggregation
{
    public interface IAggregatedPositionStateProvider
    {
        event Action<bool> Changed;
        bool IsAggregatedModeEnabled { get; }
    }
}
