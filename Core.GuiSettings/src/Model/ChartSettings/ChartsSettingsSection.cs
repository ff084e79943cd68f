using Core.GuiSettings.Chart;

namespace Core.GuiSettings.Model.ChartSettings
{
    public class ChartsSettingsSection : ISettingsSection
    {
        /// <summary>
        /// Null when the broker gives no defaults for new charts.
        /// </summary>
        public DefaultChartSettings DefaultChartSettings { get; set; }
    }
}
