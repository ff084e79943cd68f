/*
 * Records measures between Start and StopToCollectMeasuring. One lock guards all shared state. Per
 * thread id, it keeps a root measure created on first use and a stack of open measures; the top of
 * that stack becomes the parent of the next measure on the thread. Measure returns a disposable
 * that closes its measure and anything still open inside it, while StopCurrent and
 * StopCurrentWithName pop only the top. Milestones record the total time elapsed so far as
 * finished children of the calling thread's root.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Core.Tools.Disposables;

namespace Core.Tools.Application.Instrumentation.Performance
{
    /// <summary>
    /// Collects nested measures per thread between Start and StopToCollectMeasuring. Each thread
    /// gets a root measure; a measure opened while another is open on the same thread nests in it.
    /// </summary>
    public class PerformanceMeasurer : IPerformanceMeasurer
    {
        private readonly object _lock = new object();
        /// <summary>
        /// Runs from Start to StopToCollectMeasuring; milestones read it to get their length.
        /// </summary>
        private readonly Stopwatch _totalStopwatch = new Stopwatch();
        /// <summary>
        /// Holds roots in the order their threads first measured something. Only GetRoot adds to
        /// it.
        /// </summary>
        private readonly List<IPerformanceMeasure> _rootMeasures = new List<IPerformanceMeasure>();
        private readonly Dictionary<int, RootPerformanceMeasure> _rootsByThread = new Dictionary<int, RootPerformanceMeasure>();
        private readonly Dictionary<int, Stack<PerformanceMeasure>> _activeByThread = new Dictionary<int, Stack<PerformanceMeasure>>();
        /// <summary>
        /// False before Start and after StopToCollectMeasuring. While it is false, MeasureInternal
        /// and the milestones record nothing.
        /// </summary>
        private bool _isCollecting;

        public double TotalMeasuredTimeInSeconds => _totalStopwatch.Elapsed.TotalSeconds;

        public IReadOnlyList<IPerformanceMeasure> GetRootMeasures()
        {
            lock (_lock)
            {
                return _rootMeasures.ToArray();
            }
        }

        public void Start()
        {
            lock (_lock)
            {
                // Restart makes a second Start count the total from zero again. Roots and measures
                // already collected are kept.
                _totalStopwatch.Restart();
                _isCollecting = true;
            }
        }

        public IDisposable Measure(string name, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
        {
            var measure = MeasureInternal(name, level, kind);
            // When not collecting, the caller gets the shared no-op disposable. Otherwise,
            // disposing closes this measure and any measure still open above it on its thread's
            // stack.
            return measure == null ? (IDisposable)EmptyDisposable.Instance : new RelayDisposable(() => Stop((PerformanceMeasure)measure));
        }

        public void Measure(Action action, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info,
            PerformanceEventKind kind = PerformanceEventKind.Unspecified)
        {
            // Without a name, the name of the method behind the delegate labels the measure.
            using (Measure(name ?? action.Method.Name, level, kind))
            {
                // The using block closes the measure even when the action throws.
                action();
            }
        }

        public void Measure<T>(Action<T> action, T parameter, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
        {
            using (Measure(name ?? action.Method.Name, level, kind))
            {
                action(parameter);
            }
        }

        public T Measure<T>(Func<T> func, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info,
            PerformanceEventKind kind = PerformanceEventKind.Unspecified)
        {
            using (Measure(name ?? func.Method.Name, level, kind))
            {
                // The measure is closed after func has produced its value, so the value's
                // computation is included in the time.
                return func();
            }
        }

        /// <summary>
        /// Opens a measure on the current thread and returns it; null when not collecting. Close
        /// it with StopCurrent on the same thread.
        /// </summary>
        public IPerformanceMeasure MeasureInternal(string name, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified)
        {
            lock (_lock)
            {
                if (!_isCollecting)
                {
                    return null;
                }

                var stack = GetActiveStack();
                // The new measure nests in the innermost open measure of this thread, or in the
                // thread's root when none is open.
                var parent = stack.Count > 0 ? stack.Peek() : GetRoot();
                var measure = new PerformanceMeasure(name, level, kind, parent);
                // Added to the parent before being pushed, so it appears in reports while it is
                // still running.
                parent.Add(measure);
                stack.Push(measure);
                return measure;
            }
        }

        public void StopWindowShown()
        {
            AddMilestone("WindowShown");
        }

        public void StopActivated()
        {
            AddMilestone("Activated");
        }

        /// <summary>
        /// Ends collecting: the total time stops and later measures are not recorded. Measures
        /// still open stay active, so they show as unfinished.
        /// </summary>
        public void StopToCollectMeasuring()
        {
            lock (_lock)
            {
                _isCollecting = false;
                _totalStopwatch.Stop();
            }
        }

        /// <summary>
        /// Drops the measure from its parent and closes it, so it does not show in reports.
        /// </summary>
        public void RemoveCurrentMeasure(IPerformanceMeasure measure)
        {
            lock (_lock)
            {
                // Anything that is not a PerformanceMeasure, including null, is ignored.
                if (measure is PerformanceMeasure performanceMeasure)
                {
                    // Closing first also pops the measure and anything opened inside it off the
                    // stack, so later measures cannot nest in a removed one.
                    Stop(performanceMeasure);
                    performanceMeasure.ParentMeasure?.Remove(performanceMeasure);
                }
            }
        }

        public bool StopCurrentWithName(string name)
        {
            lock (_lock)
            {
                var stack = GetActiveStack();
                // Only the top of the stack is compared. A matching measure deeper down is left
                // open, and the method returns false.
                if (stack.Count == 0 || stack.Peek().Name != name)
                {
                    return false;
                }

                stack.Pop().Stop();
                return true;
            }
        }

        /// <summary>
        /// Closes the innermost open measure of the current thread; false when none is open.
        /// </summary>
        public bool StopCurrent()
        {
            lock (_lock)
            {
                var stack = GetActiveStack();
                if (stack.Count == 0)
                {
                    return false;
                }

                stack.Pop().Stop();
                return true;
            }
        }

        /// <summary>
        /// Closes the measure and any measure opened inside it that is still open.
        /// </summary>
        private void Stop(PerformanceMeasure measure)
        {
            // Monitor locks are reentrant, so a call from RemoveCurrentMeasure, which already
            // holds _lock, does not block here.
            lock (_lock)
            {
                // The owning thread is found through the root, so a disposable may close a measure
                // from a different thread than the one that opened it.
                var threadId = measure.RootMeasure?.ThreadId;
                // A measure already popped is no longer on the stack, so disposing it a second
                // time only stops its stopwatch again.
                if (threadId.HasValue && _activeByThread.TryGetValue(threadId.Value, out var stack) && stack.Contains(measure))
                {
                    // Pops the inner measures first. Example: with A, B, C on the stack and C on
                    // top, stopping B closes C and then B, and leaves A open.
                    while (stack.Count > 0)
                    {
                        var top = stack.Pop();
                        top.Stop();
                        if (top == measure)
                        {
                            break;
                        }
                    }
                }

                // Also stops measures that are no longer on any stack.
                measure.Stop();
            }
        }

        private void AddMilestone(string name)
        {
            lock (_lock)
            {
                if (!_isCollecting)
                {
                    return;
                }

                var root = GetRoot();
                // A milestone's length is the time since Start, e.g. 2.4 s after Start it records
                // 2400 ms. It goes under the root, not under the open measure.
                root.Add(new PerformanceMeasure(name, TotalMeasuredTimeInSeconds, root));
            }
        }

        private Stack<PerformanceMeasure> GetActiveStack()
        {
            // Callers hold _lock. A stack is created on a thread's first use and is never removed.
            var threadId = Thread.CurrentThread.ManagedThreadId;
            if (!_activeByThread.TryGetValue(threadId, out var stack))
            {
                stack = new Stack<PerformanceMeasure>();
                _activeByThread[threadId] = stack;
            }

            return stack;
        }

        private RootPerformanceMeasure GetRoot()
        {
            // Callers hold _lock. The thread's name is read only once, when its root is created.
            var thread = Thread.CurrentThread;
            if (!_rootsByThread.TryGetValue(thread.ManagedThreadId, out var root))
            {
                root = new RootPerformanceMeasure(thread.Name, thread.ManagedThreadId);
                _rootsByThread[thread.ManagedThreadId] = root;
                _rootMeasures.Add(root);
            }

            return root;
        }
    }
}
