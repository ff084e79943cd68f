/*
 * Drives the tools panel for the drawing selected on a full-screen chart. It finds that drawing by
 * matching the selected drawing id from the thread-safe chart context against the main-thread
 * drawing repository. Its commands remove, lock, duplicate, rotate or edit the drawing, open
 * sheets, or open price alerts. All sheets share one SelectedSheetContext value, so opening a
 * sheet replaces whatever sheet was shown, and setting it to null closes it. Cached boolean fields
 * are refreshed by handlers for changes to the selected drawing id, the selected sheet and the
 * drawing's settings. The price-alert command's availability is also re-queried when the trader
 * account changes, and Dispose must run to detach the handlers the constructor attaches.
 */
using System;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Mobile.AlgoModel.Chart;
using Mobile.Domain;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Symbols;
using Mobile.Domain.User;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    public sealed class ChartDrawingToolsPanelViewModel : ViewModel, IChartDrawingToolsPanelViewModel
    {
        /// <summary>
        /// The calculated fields below serve the public properties; the handlers further down call
        /// Refresh on them when the data each one reads changes, so a new field also needs a
        /// Refresh call in the matching handler.
        /// </summary>
        private readonly ICalculatedField<bool> _canRotateClockwiseField;
        private readonly ICalculatedField<bool> _canRotateCounterclockwiseField;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly IFactory<IChartPriceAlertsViewModel> _chartPriceAlertsViewModelFactory;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly IDialogService _dialogService;
        private readonly IDrawingCollectionViewModelFactory _drawingCollectionViewModelFactory;
        private readonly ICalculatedField<bool> _isCoordinatesEditingEnabledField;
        private readonly ICalculatedField<bool> _isDrawingCoordinatesSheetOpenField;
        private readonly ICalculatedField<bool> _isDrawingEditorSheetOpenField;
        private readonly ICalculatedField<bool> _isDrawingLevelsSheetOpenField;
        private readonly ICalculatedField<bool> _isDrawingLevelsVisible;
        private readonly ICalculatedField<bool> _isLockedField;
        private readonly ICalculatedField<bool> _isPriceAlertCreationSheetOpenedField;
        private readonly IMainThreadDrawingRepository _mainThreadDrawingRepository;
        private readonly INavigationService _navigationService;
        private readonly ISharingStatusDetectionService _sharingStatusDetectionService;
        private readonly ISymbolContext _symbolContext;
        private readonly IThreadSafeChartContext _threadSafeChartContext;
        /// <summary>
        /// The drawing whose SettingsChanged event this instance is subscribed to; it is replaced
        /// in OnSelectedDrawingIdContextChanged and is null when the selected id matches no drawing
        /// in the repository.
        /// </summary>
        private IMainThreadDrawing _selectedDrawing;

        public ChartDrawingToolsPanelViewModel(IThreadSafeChartContext threadSafeChartContext,
                                               IMainThreadDrawingRepository mainThreadDrawingRepository,
                                               IChartFramePeriodContext chartFramePeriodContext,
                                               IChartJsonContext chartJsonContext,
                                               ISymbolContext symbolContext,
                                               INavigationService navigationService,
                                               INavigationCommandFactory navigationCommandFactory,
                                               IDialogService dialogService,
                                               ICurrentTraderAccountProvider currentTraderAccountProvider,
                                               ISharingStatusDetectionService sharingStatusDetectionService,
                                               IFactory<IChartPriceAlertsViewModel> chartPriceAlertsViewModelFactory,
                                               IDrawingCollectionViewModelFactory drawingCollectionViewModelFactory)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _chartFramePeriodContext = chartFramePeriodContext;
            _chartJsonContext = chartJsonContext;
            _symbolContext = symbolContext;
            _navigationService = navigationService;
            _dialogService = dialogService;
            _mainThreadDrawingRepository = mainThreadDrawingRepository;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _sharingStatusDetectionService = sharingStatusDetectionService;
            _chartPriceAlertsViewModelFactory = chartPriceAlertsViewModelFactory;
            _drawingCollectionViewModelFactory = drawingCollectionViewModelFactory;
            // Every command is built by the navigation command factory, and only
            // CreatePriceAlertCommand gets a can-execute predicate, which is re-evaluated through
            // RaiseCanExecuteChanged.
            RemoveCommand = navigationCommandFactory.Create(RemoveDrawing);
            ToggleLockCommand = navigationCommandFactory.Create(ToggleLockDrawing);
            DuplicateCommand = navigationCommandFactory.Create(DuplicateDrawing);
            EditCommand = navigationCommandFactory.Create(EditDrawing);
            OpenDrawingEditorSheetCommand = navigationCommandFactory.Create(OpenDrawingEditorSheet);
            OpenDrawingCoordinatesSheetCommand = navigationCommandFactory.Create(OpenDrawingCoordinatesSheet);
            OpenDrawingLevelsSheetCommand = navigationCommandFactory.Create(OpenDrawingLevelsSheet);
            RotateCounterclockwiseCommand = navigationCommandFactory.Create(RotateCounterclockwise);
            RotateClockwiseCommand = navigationCommandFactory.Create(RotateClockwise);
            CreatePriceAlertCommand = navigationCommandFactory.Create(OpenCreatePriceAlertSheet, CanCreatePriceAlert);
            OpenPriceAlertScreenCommand = navigationCommandFactory.Create(OpenPriceAlertScreen);
            _canRotateClockwiseField = CalculatedFields.CreateCalculatedField(this, nameof(CanRotateClockwise), CalculateCanRotateClockwise);
            _canRotateCounterclockwiseField = CalculatedFields.CreateCalculatedField(this, nameof(CanRotateCounterclockwise), CalculateCanRotateCounterclockwise);
            _isLockedField = CalculatedFields.CreateCalculatedField(this, nameof(IsLocked), CalculateIsLocked);
            _isDrawingEditorSheetOpenField = CalculatedFields.CreateCalculatedField(this, nameof(IsDrawingEditorSheetOpen), CalculateIsDrawingEditorSheetOpen);
            _isDrawingCoordinatesSheetOpenField = CalculatedFields.CreateCalculatedField(this, nameof(IsDrawingCoordinatesSheetOpen), CalculateIsDrawingCoordinatesSheetOpen);
            // False only when the selected drawing is a text drawing, and true when nothing is
            // selected; it reads the cached _selectedDrawing, so it is current only after
            // OnSelectedDrawingIdContextChanged has updated that field.
            _isCoordinatesEditingEnabledField = CalculatedFields.CreateCalculatedField(this, nameof(IsCoordinatesEditingEnabled), () => !(_selectedDrawing is IMainThreadText));
            _isPriceAlertCreationSheetOpenedField = CalculatedFields.CreateCalculatedField(this, nameof(IsPriceAlertCreationSheetOpened), CalculateIsPriceAlertCreationSheetOpened);
            _isDrawingLevelsSheetOpenField = CalculatedFields.CreateCalculatedField(this, nameof(IsDrawingLevelsSheetOpen), CalculateIsDrawingLevelsSheetOpen);
            // Also reads the cached _selectedDrawing, and gives false when nothing is selected.
            _isDrawingLevelsVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsDrawingLevelsVisible), () => DoesDrawingHaveLevels(_selectedDrawing));

            // Subscriptions and the direct call come after all commands and fields are assigned,
            // because RefreshCalculatedFields dereferences them. The direct call seeds
            // _selectedDrawing for a drawing already selected when the panel is built.
            _threadSafeChartContext.SelectedDrawingIdContext.ChangedInMainThread += OnSelectedDrawingIdContextChanged;
            _threadSafeChartContext.SelectedSheetContext.ChangedInMainThread += OnSelectedSheetChanged;
            OnSelectedDrawingIdContextChanged();
            _currentTraderAccountProvider.CurrentTraderAccountChanged += OnCurrentTraderAccountChanged;
        }

        public bool IsPriceAlertCreationSheetOpened => _isPriceAlertCreationSheetOpenedField.Value;
        public IMobileCommand CreatePriceAlertCommand { get; }
        public IMobileCommand OpenPriceAlertScreenCommand { get; }
        public bool CanRotateClockwise => _canRotateClockwiseField.Value;
        public bool CanRotateCounterclockwise => _canRotateCounterclockwiseField.Value;
        public bool IsLocked => _isLockedField.Value;
        public bool IsDrawingEditorSheetOpen => _isDrawingEditorSheetOpenField.Value;
        public bool IsCoordinatesEditingEnabled => _isCoordinatesEditingEnabledField.Value;
        public bool IsDrawingCoordinatesSheetOpen => _isDrawingCoordinatesSheetOpenField.Value;
        public bool IsDrawingLevelsSheetOpen => _isDrawingLevelsSheetOpenField.Value;
        public bool IsDrawingLevelsVisible => _isDrawingLevelsVisible.Value;
        public IMobileCommand OpenDrawingLevelsSheetCommand { get; }
        public IMobileCommand RemoveCommand { get; }
        public IMobileCommand ToggleLockCommand { get; }
        public IMobileCommand EditCommand { get; }
        public IMobileCommand OpenDrawingEditorSheetCommand { get; }
        public IMobileCommand OpenDrawingCoordinatesSheetCommand { get; }
        public IMobileCommand DuplicateCommand { get; }
        public IMobileCommand RotateCounterclockwiseCommand { get; }
        public IMobileCommand RotateClockwiseCommand { get; }

        /// <summary>
        /// The result of InitializeAsync is not awaited; the alerts view model for the current
        /// symbol is pushed as soon as the call returns.
        /// </summary>
        private void OpenPriceAlertScreen()
        {
            IChartPriceAlertsViewModel chartPriceAlertsViewModel = _chartPriceAlertsViewModelFactory.Create();
            chartPriceAlertsViewModel.InitializeAsync(new ChartPriceAlertsViewModelParameters(_symbolContext.Value.Name));
            _navigationService.Push(chartPriceAlertsViewModel);
        }

        /// <summary>
        /// A different account can change the shared-with-me check, so the command's availability
        /// is re-queried and an open create-alert sheet is closed if alerts are no longer allowed.
        /// </summary>
        private void OnCurrentTraderAccountChanged()
        {
            CreatePriceAlertCommand.RaiseCanExecuteChanged();
            CloseCreatePriceAlertSheetIfNeeded();
        }

        private bool CalculateIsPriceAlertCreationSheetOpened()
        {
            return _threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.CreatePriceAlert;
        }

        /// <summary>
        /// Alerts are allowed only for a horizontal line and never on a shared-with-me account. For
        /// example, a selected horizontal line on a shared-with-me account gives false, and on any
        /// other account gives true. Reads the cached _selectedDrawing.
        /// </summary>
        private bool CanCreatePriceAlert()
        {
            if (IsCurrentAccountHasStatusSharedWithMe())
                return false;
            return _selectedDrawing is IHorizontalLine;
        }

        /// <summary>
        /// No current account counts as not shared, so the decision then rests on the drawing type
        /// alone.
        /// </summary>
        private bool IsCurrentAccountHasStatusSharedWithMe()
        {
            if (_currentTraderAccountProvider.CurrentTraderAccount == null)
                return false;
            AccountSharingStatus sharingStatus = _sharingStatusDetectionService.GetStatus(_currentTraderAccountProvider.CurrentTraderAccount);
            return sharingStatus == AccountSharingStatus.SharedWithMe;
        }

        /// <summary>
        /// Acts as a toggle: a press while the create-alert sheet is shown sets the selected sheet
        /// to null instead of setting it again.
        /// </summary>
        private void OpenCreatePriceAlertSheet()
        {
            if (IsPriceAlertCreationSheetOpened)
            {
                _threadSafeChartContext.SelectedSheetContext.SetValue(null);
                return;
            }
            _threadSafeChartContext.SelectedSheetContext.SetValue(ChartSheetKind.CreatePriceAlert);
        }

        /// <summary>
        /// The sheet lives in one shared context value, so each field derived from it is recomputed
        /// whenever any sheet opens or closes.
        /// </summary>
        private void OnSelectedSheetChanged()
        {
            _isPriceAlertCreationSheetOpenedField.Refresh();
            _isDrawingEditorSheetOpenField.Refresh();
            _isDrawingCoordinatesSheetOpenField.Refresh();
            _isDrawingLevelsSheetOpenField.Refresh();
            _isCoordinatesEditingEnabledField.Refresh();
        }

        /// <summary>
        /// Clears the selected sheet only when it is the create-alert sheet, so any other open
        /// sheet stays as it is when alerts become unavailable.
        /// </summary>
        private void CloseCreatePriceAlertSheetIfNeeded()
        {
            if (CanCreatePriceAlert() == false && IsPriceAlertCreationSheetOpened)
            {
                _threadSafeChartContext.SelectedSheetContext.SetValue(null);
                return;
            }
        }

        /// <summary>
        /// Returns without navigating when no drawing matches the selected id. The collection view
        /// model receives the same repository and contexts this panel uses. Its InitializeAsync
        /// result is not awaited before the push.
        /// </summary>
        private void EditDrawing()
        {
            string drawingId = GetMainThreadDrawing()?.InstanceId;
            if (drawingId is null)
                return;
            DrawingCollectionViewModelParameter parameter = new DrawingCollectionViewModelParameter
                                                            {
                                                                SymbolName = _symbolContext.Value.Name,
                                                                DrawingId = drawingId
                                                            };
            IDrawingCollectionViewModel drawingCollectionViewModel = _drawingCollectionViewModelFactory.Create(_mainThreadDrawingRepository, _chartFramePeriodContext, _chartJsonContext);
            drawingCollectionViewModel.InitializeAsync(parameter);
            _navigationService.Push(drawingCollectionViewModel);
        }

        /// <summary>
        /// Toggle: a press while the details sheet is open closes it by setting the selected sheet
        /// to null.
        /// </summary>
        private void OpenDrawingEditorSheet()
        {
            if (IsDrawingEditorSheetOpen)
            {
                _threadSafeChartContext.SelectedSheetContext.SetValue(null);
                return;
            }
            _threadSafeChartContext.SelectedSheetContext.SetValue(ChartSheetKind.DrawingDetails);
        }

        /// <summary>
        /// Toggle: a press while the coordinates sheet is open closes it by setting the selected
        /// sheet to null.
        /// </summary>
        private void OpenDrawingCoordinatesSheet()
        {
            if (IsDrawingCoordinatesSheetOpen)
            {
                _threadSafeChartContext.SelectedSheetContext.SetValue(null);
                return;
            }

            _threadSafeChartContext.SelectedSheetContext.SetValue(ChartSheetKind.DrawingCoordinates);
        }

        /// <summary>
        /// A press while either kind of levels sheet is open closes it, whichever kind it is.
        /// </summary>
        private void OpenDrawingLevelsSheet()
        {
            if (IsDrawingLevelsSheetOpen)
            {
                _threadSafeChartContext.SelectedSheetContext.SetValue(null);
                return;
            }
            // Fibonacci fans, with price and time levels, use the price/time levels sheet. Every other
            // drawing opens the plain levels sheet. Both kinds count as open in CalculateIsDrawingLevelsSheetOpen.
            ChartSheetKind sheetKind = GetMainThreadDrawing() is IMainThreadFibonacciFan ?
                                           ChartSheetKind.DrawingPriceTimeLevels :
                                           ChartSheetKind.DrawingLevels;
            _threadSafeChartContext.SelectedSheetContext.SetValue(sheetKind);
        }

        /// <summary>
        /// The previous drawing is unsubscribed before _selectedDrawing is overwritten, otherwise
        /// its settings changes would keep refreshing this panel.
        /// CloseCreatePriceAlertSheetIfNeeded runs after the replacement, so it checks the new
        /// selection.
        /// </summary>
        private void OnSelectedDrawingIdContextChanged()
        {
            if (_selectedDrawing != null)
                _selectedDrawing.SettingsChanged -= OnSelectedDrawingSettingsChanged;
            _selectedDrawing = GetMainThreadDrawing();
            if (_selectedDrawing != null)
                _selectedDrawing.SettingsChanged += OnSelectedDrawingSettingsChanged;
            RefreshCalculatedFields();
            CloseCreatePriceAlertSheetIfNeeded();
        }

        /// <summary>
        /// Recomputes only the fields that depend on the drawing; fields that depend on the sheet
        /// are refreshed in OnSelectedSheetChanged. The alert command is re-queried here because
        /// its predicate reads the drawing type.
        /// </summary>
        private void RefreshCalculatedFields()
        {
            _canRotateClockwiseField.Refresh();
            _canRotateCounterclockwiseField.Refresh();
            _isLockedField.Refresh();
            _isDrawingLevelsVisible.Refresh();
            _isCoordinatesEditingEnabledField.Refresh();
            CreatePriceAlertCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The drawing argument is ignored; any settings change of the selected drawing refreshes
        /// every field that depends on the drawing.
        /// </summary>
        private void OnSelectedDrawingSettingsChanged(IMainThreadDrawing obj)
        {
            RefreshCalculatedFields();
        }

        /// <summary>
        /// Unlike the two delegates in the constructor, this looks the drawing up in the repository
        /// again instead of reading _selectedDrawing.
        /// </summary>
        private bool CalculateCanRotateClockwise()
        {
            return GetMainThreadDrawing() is IRotatable;
        }

        /// <summary>
        /// Counterclockwise rotation needs a rotatable drawing without levels: a rotatable drawing
        /// with levels gives CanRotateClockwise true but CanRotateCounterclockwise false.
        /// </summary>
        private bool CalculateCanRotateCounterclockwise()
        {
            IMainThreadDrawing drawing = GetMainThreadDrawing();
            return drawing is IRotatable && DoesDrawingHaveLevels(drawing) == false;
        }

        /// <summary>
        /// A null drawing gives false, because neither type test matches null.
        /// </summary>
        private bool DoesDrawingHaveLevels(IMainThreadDrawing drawing)
        {
            return drawing is IDrawingWithLevels || drawing is IMainThreadFibonacciFan;
        }

        /// <summary>
        /// No matching drawing reads as unlocked.
        /// </summary>
        private bool CalculateIsLocked()
        {
            return GetMainThreadDrawing()?.IsLocked ?? false;
        }

        private bool CalculateIsDrawingEditorSheetOpen()
        {
            return _threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.DrawingDetails;
        }

        private bool CalculateIsDrawingCoordinatesSheetOpen()
        {
            return _threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.DrawingCoordinates;
        }

        /// <summary>
        /// Both sheet kinds count as open, matching the two kinds OpenDrawingLevelsSheet can set.
        /// </summary>
        private bool CalculateIsDrawingLevelsSheetOpen()
        {
            return _threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.DrawingLevels ||
                   _threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.DrawingPriceTimeLevels;
        }

        /// <summary>
        /// Does nothing when no drawing matches the selected id; this method does not change
        /// SelectedDrawingIdContext.
        /// </summary>
        private void RemoveDrawing()
        {
            IMainThreadDrawing drawing = GetMainThreadDrawing();
            if (drawing != null)
                _mainThreadDrawingRepository.Remove(drawing);
        }

        /// <summary>
        /// IsLocked is refreshed straight after the flag flips, without waiting for a settings
        /// event.
        /// </summary>
        private void ToggleLockDrawing()
        {
            IMainThreadDrawing drawing = GetMainThreadDrawing();
            if (drawing != null)
            {
                drawing.IsLocked = !drawing.IsLocked;
                _isLockedField.Refresh();
            }
        }

        /// <summary>
        /// The drawings-limit check runs first, and a true result skips duplication. The drawing is
        /// looked up only after the await, so a selection change while the dialog is shown
        /// duplicates the newly selected drawing.
        /// </summary>
        private async void DuplicateDrawing()
        {
            if(await ShowDrawingsLimitService.ShowDialogIfNeeded(_symbolContext.Value.Name, _mainThreadDrawingRepository, _dialogService)) return;
            
            IMainThreadDrawing drawing = GetMainThreadDrawing();
            if (drawing != null)
                _mainThreadDrawingRepository.DuplicateDrawing(drawing.InstanceId);
        }

        /// <summary>
        /// Scans the repository for the drawing whose InstanceId equals the selected id read on the
        /// main thread; returns null when no drawing has that id.
        /// </summary>
        private IMainThreadDrawing GetMainThreadDrawing()
        {
            return _mainThreadDrawingRepository.Items.FirstOrDefault(d => d.InstanceId == _threadSafeChartContext.SelectedDrawingIdContext.MainThreadValue);
        }

        /// <summary>
        /// No-op when nothing is selected or the drawing isn't rotatable; whether rotation is
        /// offered is exposed separately through CanRotateCounterclockwise.
        /// </summary>
        private void RotateCounterclockwise()
        {
            (GetMainThreadDrawing() as IRotatable)?.Rotate(RotationDirection.Counterclockwise);
        }

        /// <summary>
        /// No-op under the same conditions; availability is exposed through CanRotateClockwise.
        /// </summary>
        private void RotateClockwise()
        {
            (GetMainThreadDrawing() as IRotatable)?.Rotate(RotationDirection.Clockwise);
        }

        /// <summary>
        /// Detaches the three handlers attached in the constructor and the current drawing's
        /// SettingsChanged handler, then disposes all eleven commands created in the constructor.
        /// </summary>
        public void Dispose()
        {
            _currentTraderAccountProvider.CurrentTraderAccountChanged -= OnCurrentTraderAccountChanged;
            _threadSafeChartContext.SelectedDrawingIdContext.ChangedInMainThread -= OnSelectedDrawingIdContextChanged;
            _threadSafeChartContext.SelectedSheetContext.ChangedInMainThread -= OnSelectedSheetChanged;
            if (_selectedDrawing != null)
                _selectedDrawing.SettingsChanged -= OnSelectedDrawingSettingsChanged;
            RemoveCommand.Dispose();
            ToggleLockCommand.Dispose();
            DuplicateCommand.Dispose();
            CreatePriceAlertCommand.Dispose();
            EditCommand.Dispose();
            RotateCounterclockwiseCommand.Dispose();
            RotateClockwiseCommand.Dispose();
            OpenPriceAlertScreenCommand.Dispose();
            OpenDrawingEditorSheetCommand.Dispose();
            OpenDrawingCoordinatesSheetCommand.Dispose();
            OpenDrawingLevelsSheetCommand.Dispose();
        }
    }
}
