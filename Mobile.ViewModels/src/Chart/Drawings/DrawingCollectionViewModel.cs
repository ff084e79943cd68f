/*
 * Shows the list of drawings for one chart symbol and lets the user add new ones. The constructor
 * builds a chain. The repository's items pass through a filter that reads _symbolName on every
 * check. Each match is wrapped into a drawing view model and then into an expandable adapter,
 * whose UI-thread view is DrawingCollection. The symbol changes at initialization or when the
 * full-screen chart's symbol changes; either way the name is stored and the filter refreshed.
 * Adding goes through a limit dialog and a type picker before the repository is called and an
 * analytic event is sent, and Dispose detaches both event handlers before disposing the owned
 * collections.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.AlgoModel.Chart;
using JetBrains.Annotations;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Drawings;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Dialogs.SelectDrawingTypeDialog;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Drawings
{
    [UsedImplicitly]
    public sealed class DrawingCollectionViewModel : OpenedFromFullScreenChartPageViewModel<DrawingCollectionViewModelParameter>, IDrawingCollectionViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly IFullScreenChartSymbolProvider _chartSymbolProvider;
        private readonly IDialogService _dialogService;
        private readonly IExpandableCollectionAdapter _drawingDetailedSettingCollectionAdapter;
        private readonly IMainThreadDrawingRepository _drawingRepository;
        private readonly IViewModelCollection<IDrawingViewModel> _drawingViewModelCollection;
        private readonly IFilteredRepositoryItemsCollection<IMainThreadDrawing> _filteredRepositoryItemCollection;
        private readonly IMobileThreadSafeField<bool> _isEmptyField;
        private readonly ISelectDrawingTypeDialogService _selectDrawingTypeDialogService;

        /// <summary>
        /// Position of the drawing the view should scroll to, set from the DrawingId passed at
        /// initialization; null until then.
        /// </summary>
        private int? _indexToScroll;
        /// <summary>
        /// Guard flag that turns a second tap into a no-op while an add flow is still awaiting its
        /// dialogs.
        /// </summary>
        private bool _isAddDrawingCommandExecuting;

        /// <summary>
        /// Read by the drawing filter through a closure, so its value decides which drawings the
        /// list shows. It is null until InitializeAsync or a symbol change sets it, and while null
        /// only drawings whose SymbolName is also null match.
        /// </summary>
        private string _symbolName;

        public DrawingCollectionViewModel(IMainThreadDrawingRepository drawingRepository,
                                          IChartFramePeriodContext chartFramePeriodContext,
                                          IChartJsonContext chartJsonContext,
                                          IViewModelCollectionFactory viewModelCollectionFactory,
                                          IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
                                          IFactory<IMainThreadDrawing, IMainThreadDrawingRepository, IDrawingViewModel> drawingViewModelFactory,
                                          IMainThreadDispatcher mainThreadDispatcher,
                                          IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                          ISelectDrawingTypeDialogService selectDrawingTypeDialogService,
                                          IDrawingFilterFactory drawingFilterFactory,
                                          IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
                                          IDialogService dialogService,
                                          IAnalyticService analyticService,
                                          IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
                                          IFullScreenChartSymbolProvider chartSymbolProvider,
                                          IValidationAdapterFactory validationAdapterFactory
        )
            : base(mainThreadDispatcher, privateCancellationTokenFactory, openedFromFullScreenChartScreensService, validationAdapterFactory)
        {
            _drawingRepository = drawingRepository;
            _selectDrawingTypeDialogService = selectDrawingTypeDialogService;
            _dialogService = dialogService;
            _chartJsonContext = chartJsonContext;
            _chartFramePeriodContext = chartFramePeriodContext;
            _analyticService = analyticService;
            _chartSymbolProvider = chartSymbolProvider;

            // The lambda captures this instance, not the current value, so each filter check sees
            // the latest _symbolName; the filter only re-runs when Refresh is called.
            IRepositoryItemsFilter<IMainThreadDrawing> drawingFilter = drawingFilterFactory.Create(() => _symbolName);

            _filteredRepositoryItemCollection = filteredRepositoryItemsCollectionFactory.Create(_drawingRepository.Items, drawingFilter);
            // Each drawing that passes the filter gets its own view model, built with the same
            // repository this screen adds drawings to.
            _drawingViewModelCollection = viewModelCollectionFactory.Create(_filteredRepositoryItemCollection, drawing => drawingViewModelFactory.Create(drawing, drawingRepository));
            _drawingViewModelCollection.Changed += DrawingViewModelCollectionOnChanged;

            _drawingDetailedSettingCollectionAdapter = expandableCollectionAdapterFactory.Create<object>(_drawingViewModelCollection);

            // Seeded from the collection's state at construction; afterwards it follows
            // DrawingViewModelCollectionOnChanged.
            _isEmptyField = MobileThreadSafeFields.CreateMutable(this, _drawingViewModelCollection.IsEmpty());

            DrawingCollection = _drawingDetailedSettingCollectionAdapter.AsUIThreadCollection();

            // The floating button runs AddDrawing asynchronously; its label is supplied through a
            // delegate, so MobileStrings is read when the label is requested.
            FloatingActionButtonCommand = new ActionButtonCommand(new AsyncMobileRelayCommand(AddDrawing),
                                                                  ActionButtonType.AddDrawing,
                                                                  () => MobileStrings.AddDrawing);

            _chartSymbolProvider.Changed += OnChartSymbolProviderChanged;
        }

        public IExpandableCollectionAdapter DrawingCollection { get; }

        public int? IndexToScroll
        {
            get => _indexToScroll;
            private set
            {
                // Setting this raises change notifications for every property, not only
                // IndexToScroll.
                _indexToScroll = value;
                RaiseAllPropertiesChanged();
            }
        }

        public bool IsEmpty
        {
            get => _isEmptyField.Get();
            set => _isEmptyField.Set(value);
        }

        public override string AnalyticScreenId => "DrawingCollectionViewModel";

        public override string Title => MobileStrings.Drawings;

        public IActionButtonCommand FloatingActionButtonCommand { get; }

        /// <summary>
        /// A null symbol leaves the current name and filter untouched, so the list keeps showing
        /// the previous symbol's drawings.
        /// </summary>
        private void OnChartSymbolProviderChanged()
        {
            if (_chartSymbolProvider.Symbol != null)
                SetSymbolName(_chartSymbolProvider.Symbol.Name);
        }

        private void DrawingViewModelCollectionOnChanged() => IsEmpty = _drawingViewModelCollection.IsEmpty();

        /// <summary>
        /// Runs the add flow and stops early in three cases: another run is active, the limit
        /// service showed its dialog (it returns true then), or the type picker was not completed.
        /// Otherwise it adds a drawing of the chosen type for the current symbol and tracks the
        /// choice.
        /// </summary>
        private async Task AddDrawing()
        {
            if (_isAddDrawingCommandExecuting)
                return;

            _isAddDrawingCommandExecuting = true;

            try
            {
                if (await ShowDrawingsLimitService.ShowDialogIfNeeded(_symbolName, _drawingRepository, _dialogService))
                    return;

                DialogResult<DrawingType> dialogResult = await _selectDrawingTypeDialogService.Show();

                if (!dialogResult.IsSuccess)
                    return;

                DrawingType drawingType = dialogResult.Value;

                // With no symbol known yet there is nothing to attach the drawing to, so the
                // repository call is skipped.
                if (_symbolName != null)
                    _drawingRepository.AddDrawing(_symbolName, drawingType, false);

                TrackAnalytic(drawingType);
            }
            finally
            {
                // Reset in finally so an early return or an exception from a dialog does not leave
                // the button locked.
                _isAddDrawingCommandExecuting = false;
            }
        }

        /// <summary>
        /// Period and plot type are read at the moment of tracking, so the event carries the chart
        /// state right after the drawing type was chosen.
        /// </summary>
        private void TrackAnalytic(DrawingType drawingType)
        {
            ChartFramePeriod chartFramePeriod = _chartFramePeriodContext.ChartFramePeriod;
            Mobile.Domain.Chart.ChartPlotType chartPlotType = _chartJsonContext.ChartPlotType;

            _analyticService.Track(new ToolAppliedEvent(drawingType.ToString(), _symbolName, chartFramePeriod, chartPlotType));
        }

        /// <summary>
        /// The symbol is set and the filter refreshed before the target drawing is searched for, so
        /// the search runs on the list filtered for parameters.SymbolName.
        /// </summary>
        protected override async Task InitializeAsync(DrawingCollectionViewModelParameter parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            SetSymbolName(parameters.SymbolName);
            UpdateIndexToScrollEndExpandTargetItemIfNeeded(parameters.DrawingId);
        }

        private void SetSymbolName(string symbolName)
        {
            _symbolName = symbolName;
            _filteredRepositoryItemCollection.Refresh();
        }

        /// <summary>
        /// When a drawing Id is given, finds that drawing's view model in the adapter, toggles its
        /// expanded state through its own command and stores its position for scrolling. A null Id
        /// changes nothing. If no view model has the Id, nothing is toggled and IndexToScroll takes
        /// whatever IndexOf returns for a missing item.
        /// </summary>
        private void UpdateIndexToScrollEndExpandTargetItemIfNeeded(string drawingId)
        {
            if (drawingId != null)
            {
                int indexOf = _drawingDetailedSettingCollectionAdapter.OfType<IDrawingViewModel>().IndexOf(d => d.Id == drawingId);

                _drawingDetailedSettingCollectionAdapter.OfType<IDrawingViewModel>().FirstOrDefault(d => d.Id == drawingId)?.ToggleIsExpandedCommand.Execute();

                IndexToScroll = indexOf;
            }
        }

        /// <summary>
        /// Handlers are detached first so no event reaches this instance while its collections are
        /// being disposed; the base class is disposed last.
        /// </summary>
        public override void Dispose()
        {
            _chartSymbolProvider.Changed -= OnChartSymbolProviderChanged;
            _drawingViewModelCollection.Changed -= DrawingViewModelCollectionOnChanged;

            _isEmptyField.Dispose();
            FloatingActionButtonCommand.Dispose();
            DrawingCollection.Dispose();
            _filteredRepositoryItemCollection.Dispose();

            base.Dispose();
        }
    }
}
