/*
 * Marks header rows; adds no members beyond INamedParameterViewModel.
 */
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public interface IHeaderDrawingParameterViewModel : INamedParameterViewModel
    {
    }
}
