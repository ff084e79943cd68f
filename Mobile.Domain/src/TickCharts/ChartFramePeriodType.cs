/*
 * The ways a chart frame's period can be formed: tick, volume, range, Renko or Heikin-Ashi.
 */
using System;

namespace Mobile.Domain.TickCharts
{
    public enum ChartFramePeriodType
    {
        Tick,
        Volume,
        Range,
        Renko,
        HeikinAshi,
    }
}
