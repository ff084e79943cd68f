/*
 * Builds an array of sheet parameter view models from an IMainThreadFibonacciFan; the elements
 * implement IDisposable through their interface.
 */
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IFibonacciFanCoordinateParametersFactory
    {
        IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadFibonacciFan mainThreadFibonacciFan);
    }
}
