/*
 * Position states; Open and Opened are separate members with different values.
 */
using System;

namespace Mobile.Domain.Trade
{
    public enum PositionStatus
    {
        Closed,
        Open,
        Opened,
    }
}
