/*
 * Listener delivered through IChartContext.ZoomParametersChangedEvent when bar sizing changes.
 */
namespace Mobile.ViewModels.Chart.Context
{
    public interface IZoomParametersChangedListener
    {
        void OnZoomParametersChanged();
    }
}
