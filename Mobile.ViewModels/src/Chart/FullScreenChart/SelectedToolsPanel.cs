/*
 * The active tools panel. Every value except None has a matching sub-view-model in
 * IChartToolsPanelViewModel.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// Тип панели инструментов
    /// </summary>
    public enum SelectedToolsPanel
    {
        Main,
        Crosshair,
        Position,
        Order,
        Drawing,
        PriceAlert,
        None
    }
}
