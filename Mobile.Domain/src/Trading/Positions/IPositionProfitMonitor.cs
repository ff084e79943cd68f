/*
 * Interface with no members, implemented by PositionProfitMonitor.
 */
using System;

namespace Mobile.Domain.Trading.Positions
{
    public interface IPositionProfitMonitor
    {
    }
}
