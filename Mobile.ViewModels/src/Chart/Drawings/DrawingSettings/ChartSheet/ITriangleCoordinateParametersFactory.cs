/*
 * Maps an IMainThreadTriangle to an array of sheet parameter view models, which implement
 * IDisposable through their interface.
 */
using Mobile.Domain.Drawings.Triangle;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface ITriangleCoordinateParametersFactory
    {
        IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadTriangle triangle);
    }
}
