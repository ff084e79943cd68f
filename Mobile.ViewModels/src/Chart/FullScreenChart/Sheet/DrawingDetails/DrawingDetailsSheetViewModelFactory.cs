/*
 * Produces DrawingDetailsSheetViewModel instances by merging services taken once from the
 * container with the chart contexts passed to each Create call. Every call returns a new view
 * model, which the caller must Initialize and later Dispose.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// A new factory instance is handed out each time one is requested from the container.
    /// </summary>
    [Export(InstanceKind.PerUsage, typeof(IDrawingDetailsSheetViewModelFactory))]
    public class DrawingDetailsSheetViewModelFactory : IDrawingDetailsSheetViewModelFactory
    {
        /// <summary>
        /// Container-supplied services that are shared by every view model this factory creates.
        /// </summary>
        private readonly IDrawingCollectionViewModelFactory _drawingCollectionViewModelFactory;
        private readonly IDrawingParametersSheetElementCollectionFactory _drawingParametersSheetElementCollectionFactory;
        private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;

        public DrawingDetailsSheetViewModelFactory(INavigationService navigationService,
            IDrawingParametersSheetElementCollectionFactory drawingParametersSheetElementCollectionFactory,
            INavigationCommandFactory navigationCommandFactory,
            IDrawingParameterViewModelFactory drawingParameterViewModelFactory,
            IDrawingCollectionViewModelFactory drawingCollectionViewModelFactory)
        {
            _navigationService = navigationService;
            _drawingParametersSheetElementCollectionFactory = drawingParametersSheetElementCollectionFactory;
            _navigationCommandFactory = navigationCommandFactory;
            _drawingParameterViewModelFactory = drawingParameterViewModelFactory;
            _drawingCollectionViewModelFactory = drawingCollectionViewModelFactory;
        }

        /// <inheritdoc />
        public IDrawingDetailsSheetViewModel Create(IThreadSafeChartContext threadSafeChartContext,
            IMainThreadDrawingRepository mainThreadDrawingRepository, IChartFramePeriodContext chartFramePeriodContext,
            IChartJsonContext chartJsonContext)
        {
            // The arguments are reordered to match the view model constructor: chartJsonContext
            // goes third and chartFramePeriodContext last. A navigation command factory is passed
            // in so each view model builds its own EditDrawingCommand.
            return new DrawingDetailsSheetViewModel(threadSafeChartContext, mainThreadDrawingRepository, chartJsonContext,
                _navigationService, _drawingParametersSheetElementCollectionFactory, _navigationCommandFactory,
                _drawingParameterViewModelFactory, _drawingCollectionViewModelFactory, chartFramePeriodContext);
        }
    }
}
