/*
 * Declares one factory method that takes an IMainThreadEllipse and returns an array of chart sheet
 * parameter view models.
 */
using Mobile.Domain.Drawings.Ellipse;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Ellipse
{
    public interface IEllipseCoordinateParametersFactory
    {
        IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadEllipse ellipse);
    }
}
