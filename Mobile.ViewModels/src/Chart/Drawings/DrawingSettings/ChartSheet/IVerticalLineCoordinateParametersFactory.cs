/*
 * Takes an IVerticalLine, not a main-thread type, and returns an array of disposable sheet
 * parameter view models.
 */
using Mobile.Domain.Drawings.VerticalLine;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IVerticalLineCoordinateParametersFactory
    {
        IDrawingParametersSheetParameterViewModel[] CreateParameters(IVerticalLine verticalLine);
    }
}
