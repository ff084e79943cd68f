/*
 * Keeps a list of coordinate parameter view models for whichever drawing the chart context's
 * selected drawing id points to, and marks the entry that matches that drawing's selected shape.
 * RefreshParameters runs on Initialize and on every selected-id change. It looks the drawing up in
 * the repository, clears the old list and detaches from the previous drawing, then subscribes to
 * the new drawing's shape events, fills the list from the factory and syncs SelectedParameter. A
 * separate handler reacts only when the selected sheet becomes DrawingCoordinates, asking the
 * shape service to set a default shape on the selected drawing. The constructor only subscribes,
 * so the list stays empty until Initialize is called; Dispose removes both context subscriptions
 * and disposes the items.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// Registered as one shared instance for the whole container, so every consumer of the
    /// interface sees the same list and selection.
    /// </summary>
    [Export(InstanceKind.GlobalSingleInstance, typeof(IDrawingCoordinatesSheetViewModel))]
    public class DrawingCoordinatesSheetViewModel : ViewModel, IDrawingCoordinatesSheetViewModel
    {
        private readonly IDrawingCoordinatesSheetElementCollectionFactory _drawingCoordinatesSheetElementCollectionFactory;
        private readonly IMainThreadDrawingRepository _mainThreadDrawingRepository;

        /// <summary>
        /// Backing store that only this class mutates; Parameters wraps it, so items added or
        /// removed here show up there.
        /// </summary>
        private readonly ObservableCollection<IDrawingParametersSheetParameterViewModel>
            _parameterViewModelCollection;

        private readonly IShapePresentedInSheetPanelService _shapePresentedInSheetPanelService;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        /// <summary>
        /// The drawing whose shape events are currently subscribed, or null when none is; kept so
        /// ClearParameters can unsubscribe from exactly the object RefreshParameters subscribed to.
        /// </summary>
        private IMainThreadDrawing _mainThreadDrawing;
        private IDrawingParametersSheetParameterViewModel _selectedParameter;

        public DrawingCoordinatesSheetViewModel(IThreadSafeChartContext threadSafeChartContext,
            IMainThreadDrawingRepository mainThreadDrawingRepository,
            IDrawingCoordinatesSheetElementCollectionFactory drawingCoordinatesSheetElementCollectionFactory,
            IShapePresentedInSheetPanelService shapePresentedInSheetPanelService)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _mainThreadDrawingRepository = mainThreadDrawingRepository;
            _drawingCoordinatesSheetElementCollectionFactory = drawingCoordinatesSheetElementCollectionFactory;
            _shapePresentedInSheetPanelService = shapePresentedInSheetPanelService;

            // Both handlers are removed again in Dispose; Dispose is the only place that detaches
            // them.
            _threadSafeChartContext.SelectedDrawingIdContext.ChangedInMainThread += OnSelectedDrawingIdChanged;
            _threadSafeChartContext.SelectedSheetContext.DidChangeValueInMainThread += OnSelectedSheetContextChangedInMainThread;

            _parameterViewModelCollection = new ObservableCollection<IDrawingParametersSheetParameterViewModel>();
            // Parameters exposes the same backing collection through the UI-thread wrapper rather
            // than a copy of its items.
            Parameters = _parameterViewModelCollection.AsUIThreadCollection();
        }

        /// <inheritdoc />
        public UIThreadCollection<IDrawingParametersSheetParameterViewModel> Parameters { get; }

        /// <inheritdoc />
        public IDrawingParametersSheetParameterViewModel SelectedParameter
        {
            get => _selectedParameter;
            // The setter is private: the selection follows the drawing's selected shape and is
            // never set from outside.
            private set => SetProperty(ref _selectedParameter, value);
        }

        /// <inheritdoc />
        public void Initialize()
        {
            RefreshParameters();
        }

        private void OnSelectedSheetContextChangedInMainThread(ChartSheetKind? _,
            ChartSheetKind? newValue)
        {
            // A null value (no sheet) and every other sheet kind take this early return.
            if (newValue != ChartSheetKind.DrawingCoordinates)
            {
                return;
            }

            var selectedDrawing = GetSelectedDrawing();
            if (selectedDrawing != null)
            {
                // Skipped when the selected id matches no drawing in the repository.
                _shapePresentedInSheetPanelService.SetDefaultShapeIfNeeded(selectedDrawing);
            }
        }

        private void OnSelectedDrawingIdChanged()
        {
            RefreshParameters();
        }

        private IMainThreadDrawing GetSelectedDrawing()
        {
            // Matches the repository item whose InstanceId equals the context's current selected
            // id; yields null when none matches, which callers treat as "nothing selected".
            return _mainThreadDrawingRepository.Items.FirstOrDefault(d =>
                d.InstanceId == _threadSafeChartContext.SelectedDrawingIdContext.MainThreadValue);
        }

        private void ClearParameters()
        {
            // Reset before the items are disposed, so after this method the selection never refers
            // to a disposed item.
            SelectedParameter = null;
            if (_mainThreadDrawing != null)
            {
                // Without these removals the old drawing would keep calling SetSelectedParameter
                // on this instance after another drawing is selected.
                _mainThreadDrawing.SelectedShapeChangedFromMainThread -= SetSelectedParameter;
                _mainThreadDrawing.SelectedShapeUpdatedFromUiThread -= SetSelectedParameter;
            }

            _mainThreadDrawing = null;

            foreach (var item in _parameterViewModelCollection)
            {
                // The list owns its items: each one is disposed here before the collection is
                // emptied.
                item.Dispose();
            }

            _parameterViewModelCollection.Clear();
        }

        private void SetSelectedParameter(IMainThreadDrawing mainThreadDrawing)
        {
            // Only shape parameters take part; the first whose SelectedShape equals the drawing's
            // SelectedShape wins. If none matches, the result is null and the selection is
            // cleared.
            var selectedParameter =
                _parameterViewModelCollection.FirstOrDefault(c =>
                    c is IDrawingParametersSheetShapeParameterViewModel shapeParameterViewModel &&
                    mainThreadDrawing.SelectedShape.Equals(shapeParameterViewModel.SelectedShape));
            SelectedParameter = selectedParameter;
        }

        private void RefreshParameters()
        {
            // The drawing is looked up before clearing. When the same drawing stays selected, its
            // handlers are removed in ClearParameters and added back below, so they are never
            // attached twice.
            var drawing = GetSelectedDrawing();
            ClearParameters();
            if (drawing == null)
            {
                return;
            }

            _mainThreadDrawing = drawing;
            _mainThreadDrawing.SelectedShapeChangedFromMainThread += SetSelectedParameter;
            _mainThreadDrawing.SelectedShapeUpdatedFromUiThread += SetSelectedParameter;
            var parameterViewModelCollection =
                _drawingCoordinatesSheetElementCollectionFactory.Create(drawing);
            foreach (var parameterViewModel in parameterViewModelCollection)
            {
                _parameterViewModelCollection.Add(parameterViewModel);
            }

            // The shape events only report later changes, so the selection is synced once for the
            // freshly built list.
            SetSelectedParameter(drawing);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Clears items and drawing subscriptions first, then detaches from the chart context.
            ClearParameters();
            _threadSafeChartContext.SelectedDrawingIdContext.ChangedInMainThread -= OnSelectedDrawingIdChanged;
            _threadSafeChartContext.SelectedSheetContext.DidChangeValueInMainThread -= OnSelectedSheetContextChangedInMainThread;
        }
    }
}
