/*
 * Maps an IMainThreadBeam to an array of sheet parameter view models, whose elements implement
 * IDisposable through their interface.
 */
using Mobile.Domain.Drawings.Beam;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IMainThreadBeamCoordinateParametersFactory
    {
        IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadBeam mainThreadBeam);
    }
}
