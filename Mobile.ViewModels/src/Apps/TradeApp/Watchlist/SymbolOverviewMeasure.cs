/*
 * Test-tools layer over ISymbolOverviewMeasureService for timing how long a symbol overview takes
 * to appear. StartInMainThread starts the timer for a symbol. StopInUiThread stops it if it is
 * running. Only in builds with ShowTestTools does it then log the elapsed time, open a trace scope
 * with the same text, and queue a toast with the milliseconds on the main thread at low priority.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Performance;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
	[Export(InstanceKind.Singleton, typeof(ISymbolOverviewMeasure))]
	public class SymbolOverviewMeasure : ISymbolOverviewMeasure
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("SymbolOverviewMeasure");
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly bool _showTestTools;
		private readonly ISymbolOverviewMeasureService _symbolOverViewMeasureService;
		private readonly IToastService _toastService;
		private string _symbolName;


		public SymbolOverviewMeasure(IBuildConfiguration buildConfiguration, ISymbolOverviewMeasureService symbolOverviewMeasureService,
			IToastService toastService, IMainThreadDispatcher mainThreadDispatcher)
		{
			_showTestTools = buildConfiguration.ShowTestTools;
			_symbolOverViewMeasureService = symbolOverviewMeasureService;
			_toastService = toastService;
			_mainThreadDispatcher = mainThreadDispatcher;
		}

		public void StartInMainThread(string symbolName)
		{
			_symbolName = symbolName;
			_symbolOverViewMeasureService.Start(_symbolName);
		}

		public void StopInUiThread()
		{
			// A stop with no running measurement returns here, so a second call does nothing.
			if (_symbolOverViewMeasureService == null || !_symbolOverViewMeasureService.IsStarted)
			{
				return;
			}

			// The timer is stopped in every build; only the reporting below depends on
			// ShowTestTools.
			_symbolOverViewMeasureService.Stop();

			if (!_showTestTools || _symbolOverViewMeasureService == null)
			{
				return;
			}

			// Set by Stop just above; for 350 this logs "SymbolOverview shown in 350 ms" and later
			// toasts "350 ms".
			var elapsedMilliseconds = _symbolOverViewMeasureService.ElapsedMilliseconds;
			string measureTime = $"SymbolOverview shown in {elapsedMilliseconds} ms";
			_logger.Info(measureTime);

			using (SystemTrace.Measure(measureTime))
			{
				// just to measure StopInUiThread execution time
			}

			// Queued at low priority rather than shown inline, so StopInUiThread returns before
			// the toast appears.
			_mainThreadDispatcher.ExecuteAsync(
				() => { ShowToast(elapsedMilliseconds + " ms"); }, DispatcherPriority.Low);
		}

		private void ShowToast(string message)
		{
			_toastService.ShowSingleToastIfTestToolsEnabled(message);
		}
	}
}
