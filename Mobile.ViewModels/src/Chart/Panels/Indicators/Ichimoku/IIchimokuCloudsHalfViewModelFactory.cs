/*
 * Builds one cloud half from its top line view model and its low line view model.
 */
namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
    public interface IIchimokuCloudsHalfViewModelFactory
    {
        IIchimokuCloudsHalfViewModel Create(IIndicatorLineViewModel topLine, IIndicatorLineViewModel lowLine);
    }
}
