/*
 * Takes an IHorizontalLine, not a main-thread type, and returns an array of disposable sheet
 * parameter view models.
 */
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IHorizontalLineCoordinateParametersFactory
    {
        IDrawingParametersSheetParameterViewModel[] CreateParameters(IHorizontalLine horizontalLine);
    }
}
