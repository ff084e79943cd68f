/*
 * Declares a price and time levels sheet view model with a UI-thread collection of parameters and
 * a selected parameter. Unlike the coordinates sheet, both are typed specifically as text
 * parameters.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    public interface IPriceTimeLevelsSheetViewModel : IViewModel, System.IDisposable
    {
        UIThreadCollection<IDrawingParametersSheetTextParameterViewModel> Parameters { get; }
        IDrawingParametersSheetTextParameterViewModel SelectedParameter { get; }
        void Initialize();
    }
}
