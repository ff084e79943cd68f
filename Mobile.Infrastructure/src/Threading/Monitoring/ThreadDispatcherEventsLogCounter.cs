/*
 * Counts the tasks a thread dispatcher schedules, starts and finishes, times each task, and logs a
 * summary every five seconds from a main-thread timer. The Started and Finished handlers share one
 * stopwatch, so the timings assume a task finishes before the next one starts. On each tick the
 * per-interval counters are reset to zero and the list of durations is replaced with an empty one.
 * Each log line therefore covers only the last interval, while the total counters keep growing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Timers;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.Infrastructure.Threading.Monitoring
{
	public class ThreadDispatcherEventsLogCounter : IDisposable
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ThreadDispatcherEventsLogCounter");

		private const Int32 InitialCapacity = 200;

		[NotNull] private readonly String _nameForLogging;
		[NotNull] private readonly TimeSpan _intervalOfStatistics = 5.Seconds();
		[NotNull] private readonly IThreadDispatcherEvents _threadDispatcherEvents;
		[NotNull] private readonly Stopwatch _stopwatch = new Stopwatch();

		private Int32 _finishedCounter;
		private Int32 _scheduledCounter;
		private Int32 _startedCounter;

		private Int32 _totalFinishedCounter;
		private Int32 _totalScheduledCounter;
		[NotNull] private List<Int64> _tasksExecutionTimeList = new List<Int64>(InitialCapacity);
		[NotNull] private readonly Object _tasksExecutionTimeListLock = new Object();

		public ThreadDispatcherEventsLogCounter(
			IActiveStateMainThreadTimerFactory timerFactory,
			IThreadDispatcherEvents threadDispatcherEvents)
		{
			_threadDispatcherEvents = threadDispatcherEvents;
			// The log name comes from the runtime type of the events source, which tells the
			// main-thread and UI-thread instances apart in the log.
			_nameForLogging = _threadDispatcherEvents.GetType().Name;

			_threadDispatcherEvents.Scheduled += OnScheduled;

			_threadDispatcherEvents.Started += OnStarted;
			_threadDispatcherEvents.Finished += OnFinished;

			timerFactory.CreateActiveStateMainThreadTimer(OnTimer, _intervalOfStatistics, true, ScheduleMode.StartAfterCompleted);
		}

		private void OnTimer()
		{
			// Exchange reads and resets each counter atomically, so events arriving during logging
			// count toward the next interval.
			var scheduledCounterCopy = Interlocked.Exchange(ref _scheduledCounter, 0);
			var startedCounterCopy = Interlocked.Exchange(ref _startedCounter, 0);
			var finishedCounterCopy = Interlocked.Exchange(ref _finishedCounter, 0);

			CalculateTimeStatistics(out var maxTaskExecutionTime, out var minTaskExecutionTime, out var averageTaskExecutionTime);

			// All done compares totals since construction; for example, 120 scheduled and 118
			// finished reports false.
			_logger.Info(
				$"{_nameForLogging} statistics. Scheduled: {scheduledCounterCopy}, Started: {startedCounterCopy}, Finished: {finishedCounterCopy}, Min: {minTaskExecutionTime}, Max: {maxTaskExecutionTime}, Avg: {averageTaskExecutionTime}, All done: {_totalFinishedCounter >= _totalScheduledCounter}");
		}

		private void CalculateTimeStatistics(out Int64 max, out Int64 min, out Double avg)
		{
			var newExecutionTimeList = new List<Int64>(InitialCapacity);
			List<Int64> tasksExecutionTimeListCopy;
			lock (_tasksExecutionTimeListLock)
			{
				// Swapping in a fresh list under the lock lets OnFinished keep adding while Max,
				// Min and Average run on the detached list outside the lock.
				tasksExecutionTimeListCopy = Interlocked.Exchange(ref _tasksExecutionTimeList, newExecutionTimeList);
			}
			// An interval with no finished tasks reports 0 for all three, since Max, Min and
			// Average throw on an empty sequence.
			max = tasksExecutionTimeListCopy.Count > 0 ? tasksExecutionTimeListCopy.Max() : 0;
			min = tasksExecutionTimeListCopy.Count > 0 ? tasksExecutionTimeListCopy.Min() : 0;
			avg = tasksExecutionTimeListCopy.Count > 0 ? tasksExecutionTimeListCopy.Average() : 0;
		}

		private void OnFinished(DispatcherPriority dispatcherPriority)
		{
			Interlocked.Increment(ref _finishedCounter);
			Interlocked.Increment(ref _totalFinishedCounter);
			// Elapsed time runs from the last Started event, and ElapsedMilliseconds truncates, so
			// tasks shorter than 1 ms record 0.
			_stopwatch.Stop();
			var elapsedMilliseconds = _stopwatch.ElapsedMilliseconds;
			lock (_tasksExecutionTimeListLock)
			{
				_tasksExecutionTimeList.Add(elapsedMilliseconds);
			}
		}

		private void OnStarted(DispatcherPriority dispatcherPriority, Action action)
		{
			Interlocked.Increment(ref _startedCounter);
			_stopwatch.Restart();
		}

		private void OnScheduled(DispatcherPriority dispatcherPriority)
		{
			Interlocked.Increment(ref _scheduledCounter);
			Interlocked.Increment(ref _totalScheduledCounter);
		}

		public void Dispose()
		{
			_threadDispatcherEvents.Scheduled -= OnScheduled;
			_threadDispatcherEvents.Started -= OnStarted;
			_threadDispatcherEvents.Finished -= OnFinished;
		}
	}
}
