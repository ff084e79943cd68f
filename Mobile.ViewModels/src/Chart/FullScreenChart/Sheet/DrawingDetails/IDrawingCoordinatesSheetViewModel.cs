/*
 * Declares a sheet view model holding a UI-thread collection of drawing parameter view models and
 * the currently selected one. Setup goes through Initialize and teardown through Dispose.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    public interface IDrawingCoordinatesSheetViewModel : IViewModel, System.IDisposable
    {
        UIThreadCollection<IDrawingParametersSheetParameterViewModel> Parameters { get; }
        IDrawingParametersSheetParameterViewModel SelectedParameter { get; }
        void Initialize();
    }
}
