using System;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Stored as a bit set, so every flag has to be a distinct power of two; the names after
    /// EnableDrawingDragVibration are other names of existing flags.
    /// </summary>
    [Flags]
    public enum ChartOption
    {
        Ask = 1,
        Bid = 2,
        Grid = 4,
        PeriodSeparators = 8,
        TickVolume = 16,
        /// <summary>
        /// Bit 32 stays taken. Giving it to a new option would change the meaning of option sets
        /// already saved.
        /// </summary>
        [Obsolete]
        DarkThemeForFullScreenChart = 32,
        Targets = 64,
        Positions = 128,
        Orders = 256,
        IndicatorTitles = 512,
        PriceAlerts = 1024,
        ManualDrawingPlacement = 2048,
        Vibration = 4096,
        EnableDrawingDragVibration = 8192,
        None = 0,
        ManualDrawing = ManualDrawingPlacement,
        AlertSoundVibro = Vibration,
        ShowVibrationChart = Vibration,
        ShowChartDrawingButtons = ManualDrawingPlacement,
        PlayDrawingVibration = EnableDrawingDragVibration
    }
}
