/*
 * Has the same signature as the coordinates collection factory, but is a separate interface, so an
 * instance of one cannot be passed where the other is expected.
 */
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IDrawingParametersSheetElementCollectionFactory
    {
        IDrawingParametersSheetParameterViewModel[] Create(IMainThreadDrawing drawing);
    }
}
