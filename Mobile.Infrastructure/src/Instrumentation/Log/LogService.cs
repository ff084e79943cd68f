/*
 * Collects log events from any thread, renders them under one lock, keeps the last
 * maxEventsInMemory rendered events and passes each one to the registered targets. AddEvent drops
 * events below LogLevel and queues the rest. Ordinary events start a thread-pool drain unless the
 * _processingScheduled flag shows one is already pending. Critical events are reported on the
 * calling thread: the queue is drained up to the event, which is then rendered and sent with the
 * in-memory tail. _lastEvents, _targets and the renderer are used only under
 * _pendingEventsProcessingLock, because the renderer reuses one buffer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Mobile.Domain.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    public class LogService : ILogService
    {
        private readonly ConcurrentQueue<ILogEvent> _pendingEvents = new ConcurrentQueue<ILogEvent>();

        private readonly ICriticalEventsReporter _criticalEventsReporter;

        /// <summary>
        /// Holds the most recent rendered events, capped at _maxEventsInMemory by ProcessEvent, and
        /// is read only under the lock.
        /// </summary>
        private readonly Queue<RenderedLogEvent> _lastEvents;

        private readonly object _pendingEventsProcessingLock = new object();

        private readonly ILogExceptionsFallbackReporter _logExceptionsFallbackReporter;

        private readonly int _maxEventsInMemory;

        private readonly INotThreadSafeLogEventRenderer _notThreadSafeLogEventRenderer;

        private readonly Stopwatch _stopwatch = new Stopwatch();
        private readonly ITaskFactory _taskFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        private readonly List<ILogEventsTarget> _targets = new List<ILogEventsTarget>();

        private LogLevel _logLevel;

        /// <summary>
        /// Is 1 while a drain is scheduled or running and 0 otherwise. CompareExchange sets it, and
        /// the end of ProcessPendingEvents clears it.
        /// </summary>
        private volatile int _processingScheduled;

        public LogService(
            int maxEventsInMemory,
            LogLevel defaultLogLevel,
            INotThreadSafeLogEventRenderer notThreadSafeLogEventRenderer,
            ITaskFactory taskFactory,
            ITaskSchedulersProvider taskSchedulersProvider,
            ILogExceptionsFallbackReporter logExceptionsFallbackReporter,
            ICriticalEventsReporter criticalEventsReporter)
        {
            _maxEventsInMemory = maxEventsInMemory;
            _notThreadSafeLogEventRenderer = notThreadSafeLogEventRenderer;
            _taskFactory = taskFactory;
            _taskSchedulersProvider = taskSchedulersProvider;
            _logExceptionsFallbackReporter = logExceptionsFallbackReporter;
            _criticalEventsReporter = criticalEventsReporter;

            _logLevel = defaultLogLevel;
            _lastEvents = new Queue<RenderedLogEvent>(maxEventsInMemory);
        }

        public void AddEvent(ILogEvent logEvent)
        {
            // Events are filtered before queueing, so those below the current level cost nothing
            // more and never reach the targets or the tail.
            if (logEvent.Level < LogLevel)
            {
                return;
            }

            // The event is queued before it is classified, so a critical event is part of the
            // drain that ReportCriticalEvent runs up to it.
            _pendingEvents.Enqueue(logEvent);

            switch (_criticalEventsReporter.GetEventType(logEvent))
            {
                case LogEventType.Critical:
                    ReportCriticalEvent(logEvent, true);
                    break;

                // For out-of-memory, no pending events are rendered. The event stays in
                // _pendingEvents and reaches the tail and the targets only on a later drain.
                case LogEventType.CriticalOom:
                    ReportCriticalEvent(logEvent, false);
                    break;

                default:
                    ScheduleEventProcessingIfNeeded();
                    break;
            }
        }

        public void AddTarget(ILogEventsTarget logEventsTarget)
        {
            // InvalidOperationException happens in some cases for some reason, we should lock before reading
            lock (_pendingEventsProcessingLock)
            {
                // ProcessEvent loops over _targets while holding this same lock, so an add here
                // cannot change the list in the middle of that loop.
                _targets.Add(logEventsTarget);
            }
        }

        public T FindTarget<T>() where T : class, ILogEventsTarget
        {
            // InvalidOperationException happens in some cases for some reason, we should lock before reading
            lock (_pendingEventsProcessingLock)
            {
                return _targets.OfType<T>().FirstOrDefault();
            }
        }

        public void Flush()
        {
            // Drains the whole queue on the calling thread. With no untilEvent, the loop stops
            // only when the queue is empty.
            ProcessPendingEvents();
        }

        public string GetLogs()
        {
            RenderedLogEvent[] logs;
            lock (_pendingEventsProcessingLock)
            {
                // Takes the snapshot under the lock and formats it outside. Only processed events
                // appear, not those still waiting in _pendingEvents.
                logs = _lastEvents.ToArray();
            }

            return _criticalEventsReporter.GetFormattedLogs(logs);
        }

        public LogLevel LogLevel
        {
            get => _logLevel;
            set
            {
                if (_logLevel == value)
                {
                    return;
                }

                _logLevel = value;
                LogLevelChanged.Raise();
            }
        }

        public event Action LogLevelChanged;

        public TimeSpan GetTimeSpentOnProcessingLogMessages()
        {
            return _stopwatch.Elapsed;
        }

        private void ReportCriticalEvent(ILogEvent logEvent, bool formatAllPendingMessages)
        {
            try
            {
                RenderedLogEvent[] logTail;
                RenderedLogEvent lastEvent;
                lock (_pendingEventsProcessingLock)
                {
                    // Draining up to logEvent renders the earlier queued events and the critical
                    // event itself into _lastEvents and the targets, so the tail ends with it.
                    // Events that other threads queue after it stay pending.
                    if (formatAllPendingMessages)
                    {
                        ProcessPendingEvents(logEvent);
                    }

                    // The event is rendered again here, inside the lock, because the renderer's
                    // shared buffer must not be used by two threads at once.
                    lastEvent = _notThreadSafeLogEventRenderer.Render(logEvent);
                    logTail = _lastEvents.ToArray();
                }

                _criticalEventsReporter.ReportCriticalEvent(lastEvent, logTail);
            }
            catch (Exception ex)
            {
                // Failures while reporting go to the fallback reporter instead of the caller,
                // except those it marks for immediate rethrow.
                if (_logExceptionsFallbackReporter.MustBeRethrownImmediately(ex))
                {
                    throw;
                }

                _logExceptionsFallbackReporter.Report(ex);
            }
        }

        private void ProcessEvent(ILogEvent logEvent)
        {
            try
            {
                var renderedLogEvent = _notThreadSafeLogEventRenderer.Render(logEvent);

                // The oldest entry is dropped first. For example, with a cap of 3 and a tail of
                // A,B,C, rendering D leaves B,C,D.
                if (_lastEvents.Count >= _maxEventsInMemory)
                {
                    _lastEvents.Dequeue();
                }

                _lastEvents.Enqueue(renderedLogEvent);

                // A target that throws stops delivery of this event to the remaining targets. That
                // exception is then handled like a rendering failure.
                foreach (ILogEventsTarget target in _targets)
                {
                    target.OnLogEvent(renderedLogEvent);
                }
            }
            catch (Exception ex)
            {
                if (_logExceptionsFallbackReporter.MustBeRethrownImmediately(ex))
                {
                    throw;
                }

                _logExceptionsFallbackReporter.Report(ex);
            }
        }

        // scheduling event processing (be sure processing is scheduled after event add )
        private void ScheduleEventProcessingIfNeeded()
        {
            // do not start new processing task if already started
            int oldProcessingScheduled = Interlocked.CompareExchange(ref _processingScheduled, 1, 0);
            // Another caller already set the flag, so its drain, or the recheck at the end of that
            // drain, will pick up this event.
            if (oldProcessingScheduled == 1)
            {
                return;
            }

            _taskFactory.StartNew(() => ProcessPendingEvents(), _taskSchedulersProvider.ThreadPool);
        }

        private void ProcessPendingEvents(ILogEvent untilEvent = null)
        {
            try
            {
                _stopwatch.Start();
                lock (_pendingEventsProcessingLock)
                {
                    ILogEvent logEvent;
                    do
                    {
                        // TryDequeue returns false once the queue is empty. That ends the drain
                        // even if untilEvent was never seen, for example when a background drain
                        // had already taken it.
                        bool eventDequeued = _pendingEvents.TryDequeue(out logEvent);

                        if (eventDequeued == false)
                        {
                            break;
                        }

                        ProcessEvent(logEvent);
                    } while (logEvent != untilEvent);
                }
            }
            finally
            {
                _stopwatch.Stop();
                _processingScheduled = 0; // allow next processing scheduling
            }

            // logging may happen while we are inside the loop above, and no one left to start a new processing task
            if (_pendingEvents.Count > 0)
            {
                // An event added during the loop saw the flag still at 1 and returned, so this
                // recheck starts the drain that event skipped.
                ScheduleEventProcessingIfNeeded();
            }
        }
    }
}
