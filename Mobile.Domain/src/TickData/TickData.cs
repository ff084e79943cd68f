/*
 * Mutable ITickData with a settable time and a settable decimal tick value.
 */
using System;

namespace Mobile.Domain.TickData
{
    public class TickData : ITickData
    {
        public DateTime DateTime { get; set; }
        public decimal Tick { get; set; }
    }
}
