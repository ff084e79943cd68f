/*
 * A blotter item whose details about a closed position are held in EventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events.Trade
{
    public interface IPositionClosedBlotterItem : IBlotterItem
    {
        IPositionClosedEventInfo EventInfo { get; }
    }
}
