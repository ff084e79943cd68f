/*
 * Builds a clouds view model from an id and the two Senkou Span line view models.
 */
namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
    public interface IIchimokuCloudsViewModelFactory
    {
        IIchimokuCloudsViewModel Create(
            string id, IIndicatorLineViewModel senkouSpanALine, IIndicatorLineViewModel senkouSpanBLine);
    }
}
