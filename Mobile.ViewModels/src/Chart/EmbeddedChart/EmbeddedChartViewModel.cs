/*
 * Hosts a chart embedded in another screen for one symbol and offers commands to open the
 * full-screen chart, switch timeframe or pick a period. The constructor builds a thread-safe chart
 * context and its persistence behaviour from the JSON context, then starts creating the chart view
 * model on the UI thread. When the symbol context reports a different symbol name, the pending or
 * finished chart is disposed and a new one is started. Each creation task is kept in a field, and
 * only the latest one may publish its result. Dispose unsubscribes from the symbol context and
 * releases the commands. It then disposes the chart once its creation task has finished.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using NotNull = JetBrains.Annotations.NotNullAttribute;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Chart;
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Settings;
using IChartSettingsPersistenceService = Mobile.Domain.Chart.Settings.IChartSettingsPersistenceService;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

using Core.Binding.Core;
using Core.Container;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;

namespace Mobile.ViewModels.Chart.EmbeddedChart
{
	/// <summary>
	/// Subclasses decide whether trading the symbol is allowed and whether position and order
	/// options are shown; both values are read only when the full-screen chart opens.
	/// </summary>
	public abstract class EmbeddedChartViewModel : ViewModel, IEmbeddedChartViewModel
	{
		private readonly IChartViewModelFactory _chartViewModelFactory;
		private readonly IFavoriteChartFramePeriodPersistenceService _favoriteChartFramePeriodPersistenceService;
		private readonly IShowFavoriteChartFramesDialogCommand _internalSwitchChartFrameCommand;
		private readonly INavigationService _navigationService;
		private readonly PendingOrdersVisibilityMode _pendingOrdersVisibilityMode;
		private readonly IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel> _periodSelectorTabbedViewModelFactory;
		private readonly IFactory<IChartJsonContext, ISymbolContext, IPhoneFullScreenChartViewModel> _phoneFullScreenChartViewModelFactory;
		private readonly long? _positionId;
		private readonly IMobileThreadSafeField<IMobileCommand> _quickSwitchTimeFrameCommandField;
		private readonly ScaleToFitMode _scaleToFitMode;
		private readonly ISymbolContext _symbolContext;
		private readonly ITaskSchedulersProvider _taskSchedulersProvider;
		private readonly IThreadSafeChartContext _threadSafeChartContext;
		private readonly IThreadSafeChartContextPersistenceBehavior _threadSafeChartContextPersistenceBehavior;
		private IChartViewModel _chartViewModel;
		/// <summary>
		/// Identifies the current chart creation; a completion whose task is no longer this one is
		/// ignored.
		/// </summary>
		private Task<IChartViewModel> _createChartViewModelTask;
		/// <summary>
		/// Cached symbol name used to skip ValueChanged notifications that do not change the name.
		/// </summary>
		private string _symbolName;

		[SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
		protected EmbeddedChartViewModel(IChartJsonContext chartJsonContext,
										 ISymbolContext symbolContext,
										 long? positionId,
										 ScaleToFitMode scaleToFitMode,
										 PendingOrdersVisibilityMode pendingOrdersVisibilityMode,
										 [NotNull] IChartViewModelFactory chartViewModelFactory,
										 [NotNull] IFactory<IChartFramePeriodContext, IChartJsonContext, IShowFavoriteChartFramesDialogCommand> showFavoriteChartFramePeriodDialogCommandFactory,
										 [NotNull] IFactory<IChartFramePeriodContext, IChartFramePeriodViewModel> chartFramePeriodViewModelFactory,
										 [NotNull] ITaskSchedulersProvider taskSchedulersProvider,
										 [NotNull] INavigationCommandFactory navigationCommandFactory,
										 [NotNull] INavigationService navigationService,
										 [NotNull] IThreadSafeChartContextFactory threadSafeChartContextFactory,
										 [NotNull] IChartSettingsPersistenceService chartSettingsPersistenceService,
										 [NotNull] IFavoriteChartFramePeriodPersistenceService favoriteChartFramePeriodPersistenceService,
										 [NotNull] IFactory<IThreadSafeChartContext, IChartJsonContext, IThreadSafeChartContextPersistenceBehavior> threadSafeChartContextPersistenceBehaviorFactory,
										 [NotNull] IMobileRelayCommandFactory mobileRelayCommandFactory,
										 [NotNull] IFactory<IChartFramePeriodContext, IChartJsonContext, IPeriodSelectorTabbedViewModel> periodSelectorTabbedViewModelFactory,
										 [NotNull] IFactory<IChartJsonContext, ISymbolContext, IPhoneFullScreenChartViewModel> phoneFullScreenChartViewModelFactory)
		{
			_symbolContext = symbolContext;
			_symbolName = symbolContext.Value.Name;
			_scaleToFitMode = scaleToFitMode;
			_pendingOrdersVisibilityMode = pendingOrdersVisibilityMode;
			_taskSchedulersProvider = taskSchedulersProvider;
			_navigationService = navigationService;
			_chartViewModelFactory = chartViewModelFactory;
			_favoriteChartFramePeriodPersistenceService = favoriteChartFramePeriodPersistenceService;
			_periodSelectorTabbedViewModelFactory = periodSelectorTabbedViewModelFactory;
			_phoneFullScreenChartViewModelFactory = phoneFullScreenChartViewModelFactory;
			// ChartJsonContext must be assigned before the next lines, because
			// ChartFramePeriodContext reads it.
			ChartJsonContext = chartJsonContext;
			ChartFramePeriodViewModel = chartFramePeriodViewModelFactory.Create(ChartFramePeriodContext);
			_internalSwitchChartFrameCommand = showFavoriteChartFramePeriodDialogCommandFactory.Create(ChartFramePeriodContext, ChartJsonContext);
			SwitchTimeFrameShortTapCommand = mobileRelayCommandFactory.Create(SwitchTimeframe, canExecuteChanged: true);
			SwitchTimeFrameLongTapCommand = mobileRelayCommandFactory.Create(ShowPeriodSelector, canExecuteChanged: true);

			_positionId = positionId;

			// The embedded chart starts with no sheet kind and no position or order, uses the main
			// tools panel, and takes its plot type and panel JSON from the JSON context.
			_threadSafeChartContext = threadSafeChartContextFactory.Create(chartSheetKind: null,
																		   selectedToolsPanel: SelectedToolsPanel.Main,
																		   positionOrOrder: null,
																		   chartPlotType: ChartJsonContext.ChartPlotType,
																		   chartOption: (ChartOption)chartSettingsPersistenceService.Options,
																		   chartOptionsJson: ChartJsonContext.ChartOptions,
																		   mainPanelJson: ChartJsonContext.MainChartPanel);
			_threadSafeChartContextPersistenceBehavior = threadSafeChartContextPersistenceBehaviorFactory.Create(_threadSafeChartContext, ChartJsonContext);

			ShowFullScreenChartCommand = navigationCommandFactory.Create(ShowFullScreenChart);
			// OnQuickSwitchCommandChanged is passed to the field as its callback.
			_quickSwitchTimeFrameCommandField = this.CreateMutable<IMobileCommand>(OnQuickSwitchCommandChanged);
			// The first chart is requested before subscribing to symbol changes, so the
			// constructor itself always starts exactly one creation.
			RecreateChart();
			_symbolContext.ValueChanged += OnSymbolContextChanged;
		}

		protected abstract bool IsSymbolTradeAvailable { get; }

		public IMobileCommand QuickSwitchTimeFrameCommand
		{
			get => _quickSwitchTimeFrameCommandField.Get();
			set => _quickSwitchTimeFrameCommandField.Set(value);
		}

		public IChartViewModel ChartViewModel
		{
			get => _chartViewModel;
			// Besides storing the model, the setter raises PropertyChanged so bound views pick up
			// the new chart.
			[UsedImplicitly]
			set
			{
				_chartViewModel = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Raised on the UI thread after ChartViewModel has been replaced with a freshly created
		/// chart.
		/// </summary>
		public event Action ChartViewModelCreated;

		public IMobileCommand ShowFullScreenChartCommand { get; }

		public IMobileCommand SwitchTimeFrameShortTapCommand { get; }

		public IMobileCommand SwitchTimeFrameLongTapCommand { get; }

		public IChartFramePeriodViewModel ChartFramePeriodViewModel { get; }
		public IChartFramePeriodContext ChartFramePeriodContext => ChartJsonContext.ChartFramePeriodContext;

		protected abstract bool ShowPositionsAndOrdersOptions { get; }

		public IChartJsonContext ChartJsonContext { get; }

		private void RecreateChart()
		{
			// The previous chart, if any, is scheduled for disposal before the new one is
			// requested. Clearing the task field also makes any late completion of the old task
			// fail the identity check in OnChartViewModelCreated.
			DisposeChartInUiThread();

			var parameters = new ChartViewModelFactoryParameters(_threadSafeChartContext,
																 _symbolContext.Value.Name,
																 _positionId,
																 _pendingOrdersVisibilityMode,
																 ChartSize.Embedded,
																 _scaleToFitMode,
																 ChartJsonContext.MainThreadIndicatorService,
																 ChartJsonContext.MainThreadDrawingRepository,
																 ChartFramePeriodContext,
																 ChartJsonContext);
			_createChartViewModelTask = _chartViewModelFactory.CreateAsyncInUiThread(parameters);
			// The continuation runs on the UI thread and only if creation completed successfully,
			// so a faulted or cancelled creation never replaces ChartViewModel.
			_createChartViewModelTask.ContinueWith(OnChartViewModelCreated,
												   state: null,
												   cancellationToken: CancellationToken.None,
												   continuationOptions: TaskContinuationOptions.OnlyOnRanToCompletion,
												   scheduler: _taskSchedulersProvider.UIThread);
		}

		private void DisposeChartInUiThread()
		{
			// Disposal is chained to the creation task rather than done directly, so a chart still
			// being built is disposed as soon as it exists, on the UI thread.
			_createChartViewModelTask?.ContinueWith(DisposeChartViewModel, _taskSchedulersProvider.UIThread);
			_createChartViewModelTask = null;
		}

		private void OnSymbolContextChanged()
		{
			// Example: the symbol context raises ValueChanged but the name is still the cached
			// one, so nothing is rebuilt; only a new name triggers RecreateChart.
			if (_symbolName == _symbolContext.Value.Name)
			{
				return;
			}

			_symbolName = _symbolContext.Value.Name;
			RecreateChart();
		}

		private void OnQuickSwitchCommandChanged(IMobileCommand value)
		{
			// A null assignment raises no notification; a non-null command tells bindings to
			// re-read SwitchTimeFrameShortTapCommand.
			if (value != null)
			{
				RaisePropertyChanged(nameof(SwitchTimeFrameShortTapCommand));
			}
		}

		private void ShowPeriodSelector()
		{
			// The period selector is initialized without awaiting and pushed at once, so it may
			// still be loading when shown.
			IPeriodSelectorTabbedViewModel model = _periodSelectorTabbedViewModelFactory.Create(ChartFramePeriodContext, ChartJsonContext);
			model.InitializeAsync(new TabbedViewModelInitParameters<PeriodSelectorTabKind>());
			_navigationService.Push(model);
		}

		private void SwitchTimeframe()
		{
			// With no favorite periods the favorites dialog opens even if a quick-switch command
			// is set. With favorites, the quick-switch command wins when present, and the dialog
			// is the fallback.
			if (_favoriteChartFramePeriodPersistenceService.Items.Any() == false)
			{
				_internalSwitchChartFrameCommand.Execute();
				return;
			}

			if (QuickSwitchTimeFrameCommand != null)
			{
				QuickSwitchTimeFrameCommand?.Execute();
				return;
			}

			_internalSwitchChartFrameCommand.Execute();
		}

		private void ShowFullScreenChart()
		{
			// The flags are read from the subclass at the moment of the tap, so the full-screen
			// chart reflects their current values.
			var fullScreenChartViewModelParameters = new FullScreenChartViewModelParameters
			{
				PendingOrdersVisibilityMode = _pendingOrdersVisibilityMode,
				IsSymbolTradeAvailable = IsSymbolTradeAvailable,
				ShowPositionsAndOrdersOptions = ShowPositionsAndOrdersOptions,
				PositionId = _positionId,
			};

			IPhoneFullScreenChartViewModel phoneFullScreenChartViewModel = _phoneFullScreenChartViewModelFactory.Create(ChartJsonContext, _symbolContext);
			// Initialization is started but not awaited before the view model is pushed.
			phoneFullScreenChartViewModel.InitializeAsync(fullScreenChartViewModelParameters);
			_navigationService.Push(phoneFullScreenChartViewModel);
		}

		private void OnChartViewModelCreated(Task<IChartViewModel> task, object state)
		{
			ThreadAssert.IsUI();

			// Drops results from creations superseded by a symbol change or by Dispose; those
			// charts are released by the continuation added in DisposeChartInUiThread.
			if (task != _createChartViewModelTask)
			{
				return;
			}

			// The event is raised only after ChartViewModel holds the new chart, so handlers can
			// read it.
			ChartViewModel = task.Result;
			ChartViewModelCreated.Raise();
		}

		private static void DisposeChartViewModel([NotNull] Task<IChartViewModel> task)
		{
			ThreadAssert.IsUI();

			// Reads Result of the finished creation task and disposes the chart it produced.
			task.Result.Dispose();
		}

		public virtual void Dispose()
		{
			// Unsubscribing first ensures no symbol change can start another chart while this
			// object is being torn down.
			_symbolContext.ValueChanged -= OnSymbolContextChanged;

			ShowFullScreenChartCommand.Dispose();
			_internalSwitchChartFrameCommand.Dispose();
			// The quick-switch command may never have been set, hence the null check.
			QuickSwitchTimeFrameCommand?.Dispose();
			ChartFramePeriodViewModel.Dispose();
			SwitchTimeFrameShortTapCommand.Dispose();
			SwitchTimeFrameLongTapCommand.Dispose();
			_quickSwitchTimeFrameCommandField.Dispose();
			_threadSafeChartContextPersistenceBehavior.Dispose();
			// Done last; it schedules disposal of the current chart on the UI thread. The
			// ChartViewModel property keeps its reference.
			DisposeChartInUiThread();
		}
	}
}
