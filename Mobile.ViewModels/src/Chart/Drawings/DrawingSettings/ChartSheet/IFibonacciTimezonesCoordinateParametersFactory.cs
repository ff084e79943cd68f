/*
 * Maps an IMainThreadFibonacciTimezones drawing to an array of sheet parameter view models, whose
 * elements are IDisposable through their interface.
 */
using Mobile.Domain.Drawings.FibonacciTimezones;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IFibonacciTimezonesCoordinateParametersFactory
    {
        IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadFibonacciTimezones mainThreadFibonacciTimezones);
    }
}
