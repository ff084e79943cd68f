/*
 * Turns an IMainThreadFibonacciArc into an array of sheet parameter view models; each element is
 * IDisposable through its interface.
 */
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IFibonacciArcCoordinateParametersFactory
    {
        IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadFibonacciArc mainThreadFibonacciArc);
    }
}
