/*
 * Given an IMainThreadFibonacciExpansion, returns an array of sheet parameter view models, each of
 * which is IDisposable through its interface.
 */
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IFibonacciExpansionCoordinateParametersFactory
    {
        IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadFibonacciExpansion mainThreadFibonacciExpansion);
    }
}
