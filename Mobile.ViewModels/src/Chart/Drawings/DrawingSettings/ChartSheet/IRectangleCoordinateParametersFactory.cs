/*
 * Turns an IMainThreadRectangle into an array of sheet parameter view models, each disposable
 * through IDrawingParametersSheetParameterViewModel.
 */
using Mobile.Domain.Drawings.Rectangle;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IRectangleCoordinateParametersFactory
    {
        IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadRectangle rectangle);
    }
}
