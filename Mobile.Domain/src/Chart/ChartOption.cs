/*
 * Chart display and touch settings as bit flags, so one int holds any mix of them; some names are
 * aliases of other members.
 */
using System;

namespace Mobile.Domain.Chart
{
    /// <summary>
    /// 1 &lt;&lt; 11 is 2048 and 1 &lt;&lt; 12 is 4096; both set gives 6144.
    /// </summary>
    [Flags]
    public enum ChartOption
    {
        ShowTargets = 1 << 6,
        ManualDrawingPlacement = 1 << 11,
        Vibration = 1 << 12,
        Ask = 1,
        Bid = 2,
        Grid = 4,
        PeriodSeparators = 8,
        TickVolume = 16,
        /// <summary>
        /// Targets, PendingOrders and ShowIndicatorNames share their bit with another member, so a
        /// stored value cannot tell the two names apart.
        /// </summary>
        Targets = ShowTargets,
        Positions = 128,
        Orders = 256,
        PendingOrders = Orders,
        IndicatorTitles = 512,
        ShowIndicatorNames = IndicatorTitles,
        PriceAlerts = 1024,
        EnableDrawingDragVibration = 8192,
        EnableTouchScrollingAndZooming = 16384
    }
}
