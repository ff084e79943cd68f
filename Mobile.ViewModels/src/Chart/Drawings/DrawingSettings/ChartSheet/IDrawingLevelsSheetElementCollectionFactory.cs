/*
 * Maps an IMainThreadDrawing to an array of IParameterViewModel, the settings parameter type
 * rather than the sheet entry type.
 */
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    public interface IDrawingLevelsSheetElementCollectionFactory
    {
        IParameterViewModel[] Create(IMainThreadDrawing drawing);
    }
}
