/*
 * A blotter item whose details about a changed position are held in EventInfo.
 */
using System;

namespace Mobile.Domain.Blotter.Events.Trade
{
    public interface IPositionModifiedBlotterItem : IBlotterItem
    {
        IPositionModifiedEventInfo EventInfo { get; }
    }
}
