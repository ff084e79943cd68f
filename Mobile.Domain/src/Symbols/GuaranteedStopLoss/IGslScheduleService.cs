/*
 * An empty interface; implementers have nothing to provide.
 */
using System;

namespace Mobile.Domain.Symbols.GuaranteedStopLoss
{
    public interface IGslScheduleService
    {
    }
}
