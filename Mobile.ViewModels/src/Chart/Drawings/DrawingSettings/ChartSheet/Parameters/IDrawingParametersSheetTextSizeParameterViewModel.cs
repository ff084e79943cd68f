/*
 * Adds a read-only integer TextSize to the disposable sheet parameter view model.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters
{
    public interface IDrawingParametersSheetTextSizeParameterViewModel : IDrawingParametersSheetParameterViewModel
    {
        int TextSize { get; }
    }
}
