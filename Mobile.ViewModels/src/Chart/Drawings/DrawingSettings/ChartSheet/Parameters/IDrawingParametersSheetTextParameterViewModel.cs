/*
 * Extends only the base entry interface with a Title string, so it is not IDisposable.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters
{
    public interface IDrawingParametersSheetTextParameterViewModel : IDrawingParametersSheetParameterViewModelBase
    {
        string Title { get; }
    }
}
