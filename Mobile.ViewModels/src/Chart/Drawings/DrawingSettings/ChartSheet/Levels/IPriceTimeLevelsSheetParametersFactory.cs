/*
 * Unlike the coordinate factories, it returns text parameter view models, which derive only from
 * the base entry interface and so are not IDisposable through it.
 */
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Levels
{
    public interface IPriceTimeLevelsSheetParametersFactory
    {
        IDrawingParametersSheetTextParameterViewModel[] CreateParameters(IMainThreadFibonacciFan fibonacciFan);
    }
}
