/*
 * Builds the tappable parameter list for the drawing selected in the chart context and tracks one
 * user-chosen parameter through a toggle on tap. It also exposes a text-edit parameter when that
 * drawing is a text drawing, and a command that opens the drawing collection screen focused on it.
 * RefreshParameters runs on Initialize and on each selected-id change: it finds the drawing,
 * unhooks and releases the old items, then creates new ones, subscribes to each item's Tapped
 * event and replaces the text parameter. Instances come from DrawingDetailsSheetViewModelFactory
 * with per-chart contexts. The owner must call Initialize to fill the list and Dispose to detach.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Core.Binding.Core;
using Core.Tools.Extensions;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Text;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>
    /// Not registered in the container itself; DrawingDetailsSheetViewModelFactory constructs it
    /// with the chart-specific contexts.
    /// </summary>
    public sealed class DrawingDetailsSheetViewModel : ViewModel, IDrawingDetailsSheetViewModel
    {
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly IDrawingCollectionViewModelFactory _drawingCollectionViewModelFactory;
        private readonly IDrawingParametersSheetElementCollectionFactory _drawingParametersSheetElementCollectionFactory;
        private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
        private readonly IMainThreadDrawingRepository _mainThreadDrawingRepository;
        private readonly INavigationService _navigationService;

        private readonly ObservableCollection<IDrawingParametersSheetParameterViewModel>
            _parameterViewModelCollection;

        /// <summary>
        /// Holds the text parameter for text drawings and null for any other drawing; the field is
        /// owned by this view model and disposed in Dispose.
        /// </summary>
        private readonly IMobileThreadSafeField<ITextParameterViewModel> _textDrawingTextEditParameterField;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        private IDrawingParametersSheetParameterViewModel _selectedParameter;

        public DrawingDetailsSheetViewModel(IThreadSafeChartContext threadSafeChartContext,
            IMainThreadDrawingRepository mainThreadDrawingRepository, IChartJsonContext chartJsonContext,
            INavigationService navigationService,
            IDrawingParametersSheetElementCollectionFactory drawingParametersSheetElementCollectionFactory,
            INavigationCommandFactory navigationCommandFactory,
            IDrawingParameterViewModelFactory drawingParameterViewModelFactory,
            IDrawingCollectionViewModelFactory drawingCollectionViewModelFactory,
            IChartFramePeriodContext chartFramePeriodContext)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _mainThreadDrawingRepository = mainThreadDrawingRepository;
            _chartJsonContext = chartJsonContext;
            _navigationService = navigationService;
            // The command runs EditDrawing and is disposed together with this view model.
            EditDrawingCommand = navigationCommandFactory.Create(EditDrawing);
            _drawingParametersSheetElementCollectionFactory = drawingParametersSheetElementCollectionFactory;
            _drawingParameterViewModelFactory = drawingParameterViewModelFactory;
            _drawingCollectionViewModelFactory = drawingCollectionViewModelFactory;
            _chartFramePeriodContext = chartFramePeriodContext;
            // The refresh method itself is the handler, so a selection change rebuilds the whole
            // list.
            _threadSafeChartContext.SelectedDrawingIdContext.ChangedInMainThread += RefreshParameters;

            _parameterViewModelCollection = new ObservableCollection<IDrawingParametersSheetParameterViewModel>();
            Parameters = _parameterViewModelCollection.AsUIThreadCollection();

            // Created with this view model as owner; it backs TextDrawingTextEditParameter.
            _textDrawingTextEditParameterField =
                MobileThreadSafeFields.CreateMutable<ITextParameterViewModel>(this);
        }

        /// <inheritdoc />
        public IMobileCommand EditDrawingCommand { get; }

        /// <inheritdoc />
        public ITextParameterViewModel TextDrawingTextEditParameter
        {
            get => _textDrawingTextEditParameterField.Get();
            // Only RefreshParameters assigns it, choosing between a text parameter and null.
            private set => _textDrawingTextEditParameterField.Set(value);
        }
        
        /// <inheritdoc />
        public void Initialize()
        {
            // Fills the list for the drawing that is already selected, because the constructor
            // only subscribes to later changes.
            RefreshParameters();
        }

        /// <inheritdoc />
        public UIThreadCollection<IDrawingParametersSheetParameterViewModel> Parameters { get; }

        /// <inheritdoc />
        public IDrawingParametersSheetParameterViewModel SelectedParameter
        {
            get => _selectedParameter;
            private set => SetProperty(ref _selectedParameter, value);
        }

        private IMainThreadDrawing GetSelectedDrawing()
        {
            return _mainThreadDrawingRepository.Items.FirstOrDefault(d =>
                d.InstanceId == _threadSafeChartContext.SelectedDrawingIdContext.MainThreadValue);
        }

        private void RefreshParameters()
        {
            var drawing = GetSelectedDrawing();
            // The drawing is fetched before the old items are cleared; a null result leaves the
            // list empty.
            ClearParameters();
            if (drawing == null)
            {
                return;
            }

            var parameterViewModelCollection =
                _drawingParametersSheetElementCollectionFactory.Create(drawing);
            foreach (var parameterViewModel in parameterViewModelCollection)
            {
                // Each item's Tapped event is hooked here and unhooked in ClearParameters, so taps
                // from discarded items stop reaching this instance.
                parameterViewModel.Tapped += ParameterViewModelOnTapped;
                _parameterViewModelCollection.Add(parameterViewModel);
            }

            // Only drawings implementing IMainThreadText get a text parameter; every other drawing
            // sets it to null.
            TextDrawingTextEditParameter = drawing is IMainThreadText textDrawing
                ? _drawingParameterViewModelFactory.CreateTextParameter(textDrawing)
                : null;
        }

        private void ClearParameters()
        {
            // Selection is dropped first, so it never points at an item that is being released.
            SelectedParameter = null;
            foreach (var item in _parameterViewModelCollection)
            {
                item.Tapped -= ParameterViewModelOnTapped;
                // Each item is detached from the tap handler and released through
                // DisposeIfDisposable before the collection is emptied.
                item.DisposeIfDisposable();
            }

            _parameterViewModelCollection.Clear();
        }

        private void EditDrawing()
        {
            // Does nothing when the selected id matches no drawing.
            var drawing = GetSelectedDrawing();
            if (drawing == null)
            {
                return;
            }
            
            var selectedDrawingId = drawing.InstanceId;
            var drawingCollectionViewModelParameter = new DrawingCollectionViewModelParameter
            {
                SymbolName = drawing.SymbolName,
                DrawingId = selectedDrawingId
            };
            // The new collection view model shares this sheet's repository, period and JSON
            // contexts, and the parameter points it at the selected drawing's symbol and id.
            var drawingCollectionViewModel = _drawingCollectionViewModelFactory.Create(
                _mainThreadDrawingRepository, _chartFramePeriodContext, _chartJsonContext);
            drawingCollectionViewModel.InitializeAsync(drawingCollectionViewModelParameter);
            // InitializeAsync is started above and the view model is pushed right after the call
            // returns, without waiting on its result.
            _navigationService.Push(drawingCollectionViewModel);
        }

        private void ParameterViewModelOnTapped(IDrawingParametersSheetParameterViewModelBase sheetParameterViewModel)
        {
            // Tapping the already selected item deselects it. For example, tap A selects A; tap B
            // clears A's IsSelected and selects B; tap B again leaves nothing selected.
            if (SelectedParameter == sheetParameterViewModel)
            {
                SelectedParameter.IsSelected = false;
                SelectedParameter = null;
                return;
            }

            if (SelectedParameter != null)
            {
                SelectedParameter.IsSelected = false;
            }

            // Items in the list are created as IDrawingParametersSheetParameterViewModel, so the
            // tapped base-typed sender is cast back to that type.
            SelectedParameter = (IDrawingParametersSheetParameterViewModel) sheetParameterViewModel;
            SelectedParameter.IsSelected = true;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Releases the items first, then the context subscription, the text field and its
            // value, and finally the command.
            ClearParameters();
            _threadSafeChartContext.SelectedDrawingIdContext.ChangedInMainThread -= RefreshParameters;
            _textDrawingTextEditParameterField.Dispose();
            TextDrawingTextEditParameter?.Dispose();
            EditDrawingCommand.Dispose();
        }
    }
}
