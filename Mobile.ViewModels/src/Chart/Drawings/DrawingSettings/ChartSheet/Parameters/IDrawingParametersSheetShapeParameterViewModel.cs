/*
 * Extends the disposable sheet parameter view model with a read-only SelectedShape from the domain
 * selection namespace.
 */
using Mobile.Domain.Drawings.Selection;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters
{
    public interface IDrawingParametersSheetShapeParameterViewModel : IDrawingParametersSheetParameterViewModel
    {
        SelectedShape SelectedShape { get; }
    }
}
