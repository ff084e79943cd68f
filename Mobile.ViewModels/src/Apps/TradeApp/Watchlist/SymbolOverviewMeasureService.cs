/*
 * Stopwatch-based timer shared as a singleton. Start begins timing for a symbol. Stop records
 * ElapsedMilliseconds, clears IsStarted and raises MeasureStopped with the symbol and duration on
 * the main thread.
 */
using System;
using System.Diagnostics;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
	[Export(InstanceKind.Singleton, typeof(ISymbolOverviewMeasureService))]
	public class SymbolOverviewMeasureService : ISymbolOverviewMeasureService
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;

		private Stopwatch _stopwatch;
		private string _symbolName;

		public SymbolOverviewMeasureService(IMainThreadDispatcher mainThreadDispatcher)
		{
			_mainThreadDispatcher = mainThreadDispatcher;
		}

		public void Start(string symbolName)
		{
			_symbolName = symbolName;
			// A new stopwatch is made on each call, so calling Start again restarts timing and
			// replaces the symbol.
			_stopwatch = new Stopwatch();
			_stopwatch.Start();
			IsStarted = true;
		}

		public void Stop()
		{
			// Stop without a running Start returns here and raises no event.
			if (_stopwatch == null)
			{
				return;
			}

			_stopwatch.Stop();
			ElapsedMilliseconds = _stopwatch.ElapsedMilliseconds;
			_stopwatch = null;
			IsStarted = false;

			// The lambda reads _symbolName and ElapsedMilliseconds when it runs, not when it is
			// queued.
			_mainThreadDispatcher.ExecuteAsync(() => { MeasureStopped?.Invoke(_symbolName, ElapsedMilliseconds); },
				DispatcherPriority.Low);
		}

		public long ElapsedMilliseconds { get; private set; }

		public event Action<string, long> MeasureStopped;

		public bool IsStarted { get; private set; }
	}
}
