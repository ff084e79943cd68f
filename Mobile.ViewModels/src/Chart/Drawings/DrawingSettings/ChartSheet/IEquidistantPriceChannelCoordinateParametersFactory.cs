/*
 * Maps an IMainThreadEquidistantPriceChannel to an array of sheet parameter view models, whose
 * elements implement IDisposable through IDrawingParametersSheetParameterViewModel.
 */
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IEquidistantPriceChannelCoordinateParametersFactory
    {
        IDrawingParametersSheetParameterViewModel[] CreateParameters(IMainThreadEquidistantPriceChannel equidistantPriceChannel);
    }
}
