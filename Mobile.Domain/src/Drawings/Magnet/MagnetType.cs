namespace Mobile.Domain.Drawings.Magnet
{
    /// <summary>
    /// How strongly anchors snap to prices.
    /// </summary>
    public enum MagnetType
    {
        Disabled = 0,
        Weak = 1,
        Strong = 2,
        None = Disabled,
        WeakMagnet = Weak,
        StrongMagnet = Strong,
        // Chart-wide modes (chart settings): which prices the crosshair snaps to.
        /// <summary>Snaps by the chart's plot type (OHLC for bars/candles, close otherwise).</summary>
        Auto = 3,
        ChartType = Auto,
        OpenClose = 4,
        Close = 5
    }
}
