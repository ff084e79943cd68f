/*
 * Declares a levels sheet view model whose parameters use the general parameter view model type
 * rather than the drawing-sheet parameter type. It has explicit Initialize and Dispose.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    public interface IDrawingLevelsSheetViewModel : IViewModel, System.IDisposable
    {
        UIThreadCollection<IParameterViewModel> Parameters { get; }
        void Initialize();
    }
}
