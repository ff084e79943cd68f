/*
 * Takes any IMainThreadDrawing, not one specific drawing type, and returns an array of chart sheet
 * parameter view models.
 */
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IDrawingCoordinatesSheetElementCollectionFactory
    {
        IDrawingParametersSheetParameterViewModel[] Create(IMainThreadDrawing drawing);
    }
}
