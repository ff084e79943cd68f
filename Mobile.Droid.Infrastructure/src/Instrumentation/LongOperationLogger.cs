/*
 * Runs an operation synchronously and times it, reporting two kinds of problem. A hang is reported
 * when a thread-pool timer fires before the action returns. A slow finish is reported when the
 * elapsed time reaches the threshold. Both reports require the app to be in the foreground and no
 * critical trim-memory event in the last ten minutes. A hang is also ignored if the app went to
 * the background after the operation started. The time of going to the background comes from the
 * Deactivated event.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Time;
using Mobile.Droid.ViewModels.Instrumentation;
using Mobile.Domain.Time;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.States;
using Mobile.Droid.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.Instrumentation
{
    public class LongOperationLogger : ILongOperationLogger
    {
        /// <summary>
        /// This is the window after a critical trim-memory event during which slowness is not
        /// reported.
        /// </summary>
        private static readonly TimeSpan _trimMemoryEventThreshold = NumberToTimeSpanExtensions.Minutes(10);

        private readonly IErrorReporter _errorReporter;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly ILocalTimeService _localTimeService;
        private readonly IStopwatchFactory _stopwatchFactory;
        private readonly ITimerFactory _timerFactory;
        private readonly ITrimMemoryStatusService _trimMemoryStatusService;
        
        /// <summary>
        /// MinValue stands for "never backgrounded", so the hang check's start-time comparison
        /// passes until the first Deactivated event.
        /// </summary>
        private DateTime _lastTimeAppWasInBackground = DateTime.MinValue;

        public LongOperationLogger(
            ITimerFactory timerFactory,
            IErrorReporter errorReporter,
            IStopwatchFactory stopwatchFactory,
            IForegroundApplicationState foregroundApplicationState,
            ILocalTimeService localTimeService,
            ITrimMemoryStatusService trimMemoryStatusService)
        {
            _timerFactory = timerFactory;
            _errorReporter = errorReporter;
            _stopwatchFactory = stopwatchFactory;
            _foregroundApplicationState = foregroundApplicationState;
            _localTimeService = localTimeService;
            _trimMemoryStatusService = trimMemoryStatusService;
            _foregroundApplicationState.Deactivated += OnEnterBackground;
        }

        private bool HadRecentCriticalTrimMemoryEvent
        {
            get
            {
                var lastTimeOfCriticalEvent = _trimMemoryStatusService.TryGetLastTimeOfCriticalEvent();
                // Example: with a critical event at 12:00:00 UTC, this is true at 12:09:59 and
                // false at 12:10:00. With no recorded event it is false.
                return lastTimeOfCriticalEvent.HasValue
                    && _localTimeService.LocalUtcNow < lastTimeOfCriticalEvent.Value + _trimMemoryEventThreshold;
            }
        }
        
        public void Log(
            string operationName,
            Action action,
            TimeSpan thresholdForReport,
            TimeSpan maxWaitingTime)
        {
            var stopwatch = _stopwatchFactory.Create();
            stopwatch.Start();
            
            _errorReporter.Info($"{operationName} started");

            // checked throws OverflowException before the action runs if maxWaitingTime exceeds
            // int.MaxValue milliseconds, about 24.8 days.
            var timeout = checked((int) maxWaitingTime.TotalMilliseconds);
            // The timer is disposed as soon as the action returns or throws. Its callback reads
            // the same stopwatch from a thread-pool thread. If the action throws, neither the
            // completion log nor the slow-finish check runs.
            using (_timerFactory.CreateThreadingTimer(() => OnTimeoutInThreadPool(operationName, stopwatch), timeout))
            {
                action();
            }

            var elapsed = stopwatch.Elapsed; 

            _errorReporter.Info($"{operationName} done in {elapsed.TotalMilliseconds} ms");

            // All three conditions must hold. The app is in the foreground now, elapsed is at or
            // past the threshold (equality counts), and there was no recent critical trim-memory
            // event.
            if (_foregroundApplicationState.IsActive
                && elapsed >= thresholdForReport
                && !HadRecentCriticalTrimMemoryEvent)
            {
                _errorReporter.Error("Very long operation detected");
            }
        }

        private void OnEnterBackground()
        {
            _lastTimeAppWasInBackground = _localTimeService.LocalUtcNow;
        }

        private void OnTimeoutInThreadPool(string operationName, IStopwatch stopwatch)
        {
            if (HadRecentCriticalTrimMemoryEvent)
            {
                // Уже был какой-то лаг, просто не фиксируем. Возможно тоже будет фиксироваться эта операция.
                return;
            }

            if (_foregroundApplicationState.IsActive
                && _localTimeService.LocalUtcNow - stopwatch.Elapsed >= _lastTimeAppWasInBackground)
            {
                LogError(operationName, stopwatch);
            }
        }

        private void LogError(string operationName, IStopwatch stopwatch)
        {
            var elapsed = stopwatch.Elapsed; 
            _errorReporter.Info($"{operationName} is hanged for {elapsed.TotalMilliseconds} ms");
            _errorReporter.Error("Hanged operation detected");
        }

        public void Dispose()
        {
            _foregroundApplicationState.Deactivated -= OnEnterBackground;
        }
    }
}
