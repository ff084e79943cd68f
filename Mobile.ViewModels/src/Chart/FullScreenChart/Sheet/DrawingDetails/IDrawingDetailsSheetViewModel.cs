/*
 * Declares a drawing details sheet view model and the factory that builds it. The factory takes
 * the chart, drawing repository, frame period and JSON contexts. The view model exposes drawing
 * parameters, a selected parameter, an edit command and a text-edit parameter, with Initialize
 * declared apart from creation.
 */
using Core.Binding.Core;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    public interface IDrawingDetailsSheetViewModel : IViewModel, System.IDisposable
    {
        UIThreadCollection<IDrawingParametersSheetParameterViewModel> Parameters { get; }
        IDrawingParametersSheetParameterViewModel SelectedParameter { get; }
        IMobileCommand EditDrawingCommand { get; }
        ITextParameterViewModel TextDrawingTextEditParameter { get; }

        void Initialize();
    }

    /// <summary>
    /// Create receives every context as an argument, so one factory instance can build sheets for
    /// different charts.
    /// </summary>
    public interface IDrawingDetailsSheetViewModelFactory
    {
        IDrawingDetailsSheetViewModel Create(IThreadSafeChartContext threadSafeChartContext, IMainThreadDrawingRepository mainThreadDrawingRepository,
            IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext);
    }
}
