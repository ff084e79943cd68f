/*
 * Read-only view of one tick: the time it happened and its decimal value.
 */
using System;

namespace Mobile.Domain.TickData
{
    public interface ITickData
    {
        DateTime DateTime { get; }
        decimal Tick { get; }
    }
}
