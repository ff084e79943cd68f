/*
 * Seven independent on/off switches with no logic. None is initialised here, so each stays false
 * until a caller sets it.
 */
namespace Core.GuiSettings.Chart
{
    /// <summary>
    /// Chart options a new chart starts with.
    /// </summary>
    public class DefaultChartSettings
    {
        public bool ShowAskPriceLine { get; set; }
        public bool ShowBidPriceLine { get; set; }
        public bool ShowOrders { get; set; }
        public bool ShowPositions { get; set; }
        public bool ShowTickVolume { get; set; }
        public bool ShowPeriodSeparators { get; set; }
        public bool ShowGrid { get; set; }
    }
}
