using System;

namespace Mobile.Domain.Chart
{
    /// <summary>
    /// 1 &lt;&lt; 11 is 2048 and 1 &lt;&lt; 12 is 4096; both set gives 6144.
    /// </summary>
    [Flags]
    public enum ChartOption
    {
        ManualDrawingPlacement = 1 << 11,
        Vibration = 1 << 12,
    }
}
