/*
 * Keeps a list of level parameter view models for the drawing that the chart context's selected
 * drawing id points to. It rebuilds the list on Initialize and on every selected-id change,
 * disposing the previous items before adding new ones from the levels factory. Unlike the other
 * sheets, it tracks no selection and subscribes to no drawing events; Dispose releases the items
 * and the context subscription.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Levels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// One shared instance for the container, so all consumers see the same level list.
    /// </summary>
    [Export(InstanceKind.GlobalSingleInstance, typeof(IDrawingLevelsSheetViewModel))]
    public class DrawingLevelsSheetViewModel : ViewModel, IDrawingLevelsSheetViewModel
    {
        private readonly IDrawingLevelsSheetElementCollectionFactory _drawingLevelsSheetElementCollectionFactory;
        private readonly IMainThreadDrawingRepository _mainThreadDrawingRepository;
        /// <summary>
        /// Backing store wrapped by Parameters; this class owns and disposes its items.
        /// </summary>
        private readonly ObservableCollection<IParameterViewModel> _parameterViewModelCollection;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        public DrawingLevelsSheetViewModel(IThreadSafeChartContext threadSafeChartContext,
            IMainThreadDrawingRepository mainThreadDrawingRepository,
            IDrawingLevelsSheetElementCollectionFactory drawingLevelsSheetElementCollectionFactory)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _mainThreadDrawingRepository = mainThreadDrawingRepository;
            _drawingLevelsSheetElementCollectionFactory = drawingLevelsSheetElementCollectionFactory;
            // Removed in Dispose; the method itself is the handler.
            _threadSafeChartContext.SelectedDrawingIdContext.ChangedInMainThread += RefreshParameters;

            _parameterViewModelCollection = new ObservableCollection<IParameterViewModel>();
            Parameters = _parameterViewModelCollection.AsUIThreadCollection();
        }

        /// <inheritdoc />
        public UIThreadCollection<IParameterViewModel> Parameters { get; }

        /// <inheritdoc />
        public void Initialize()
        {
            RefreshParameters();
        }

        private void RefreshParameters()
        {
            // The lookup happens before clearing; when no drawing matches the selected id, the
            // list is left empty.
            var drawing = GetSelectedDrawing();
            ClearParameters();
            if (drawing == null)
            {
                return;
            }

            var parameterViewModelCollection =
                _drawingLevelsSheetElementCollectionFactory.Create(drawing);
            foreach (var parameterViewModel in parameterViewModelCollection)
            {
                _parameterViewModelCollection.Add(parameterViewModel);
            }
        }

        /// <summary>
        /// Returns the repository item whose InstanceId equals the current selected id, or null if
        /// none does.
        /// </summary>
        private IMainThreadDrawing GetSelectedDrawing()
        {
            return _mainThreadDrawingRepository.Items.FirstOrDefault(d =>
                d.InstanceId == _threadSafeChartContext.SelectedDrawingIdContext.MainThreadValue);
        }

        private void ClearParameters()
        {
            foreach (var item in _parameterViewModelCollection)
            {
                // Each item is disposed before the collection is emptied, since the list owns
                // them.
                item.Dispose();
            }

            _parameterViewModelCollection.Clear();
        }

        /// <inheritdoc />
        public void Dispose()
        {
            ClearParameters();
            // After this, selection changes no longer rebuild the list.
            _threadSafeChartContext.SelectedDrawingIdContext.ChangedInMainThread -= RefreshParameters;
        }
    }
}
