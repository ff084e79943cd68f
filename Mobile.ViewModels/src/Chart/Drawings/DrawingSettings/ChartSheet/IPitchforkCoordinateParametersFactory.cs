/*
 * Given an IMainThreadPitchfork, returns an array of sheet parameter view models, each IDisposable
 * through its interface.
 */
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IPitchforkCoordinateParametersFactory
    {
        IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadPitchfork pitchfork);
    }
}
