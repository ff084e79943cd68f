/*
 * Adds a read-only ParameterChecked flag to the disposable sheet parameter view model.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters
{
    public interface IDrawingParametersSheetToggleParameterViewModel : IDrawingParametersSheetParameterViewModel
    {
        bool ParameterChecked { get; }
    }
}
