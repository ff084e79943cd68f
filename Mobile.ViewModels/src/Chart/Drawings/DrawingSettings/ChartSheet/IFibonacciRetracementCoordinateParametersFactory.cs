/*
 * Takes an IMainThreadFibonacciRetracement and returns an array of sheet parameter view models,
 * each disposable through IDrawingParametersSheetParameterViewModel.
 */
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IFibonacciRetracementCoordinateParametersFactory
    {
        IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadFibonacciRetracement mainThreadFibonacciRetracement);
    }
}
