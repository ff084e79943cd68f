/*
 * Marker interface for an embedded chart shown inside a chart workspace.
 */
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Charts
{
    public interface IWorkspaceChartViewModel : IEmbeddedChartViewModel
    {
    }
}
