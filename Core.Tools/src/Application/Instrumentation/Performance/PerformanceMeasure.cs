/*
 * A tree of timed measures. Each node times itself with a stopwatch started at construction, keeps
 * its children under a lock, and links to its parent so the tree can be walked up to a root.
 * Milestone nodes carry a fixed length instead of a running clock. RootPerformanceMeasure heads
 * one thread's tree, reports the sum of its children rather than its own clock, and is never
 * active. Adding, removing and stopping are internal and are driven by PerformanceMeasurer.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Core.Tools.Application.Instrumentation.Performance
{
    public class PerformanceMeasure : IPerformanceMeasure
    {
        private readonly List<IPerformanceMeasure> _innerMeasures = new List<IPerformanceMeasure>();
        /// <summary>
        /// Started on construction, so a measure's time counts from the moment it is created; Stop
        /// is the only thing that ends it.
        /// </summary>
        private readonly Stopwatch _stopwatch = Stopwatch.StartNew();
        private readonly object _lock = new object();
        /// <summary>
        /// Set only by the milestone constructor; when present, it replaces the stopwatch reading.
        /// </summary>
        private readonly double? _fixedElapsedSeconds;

        public PerformanceMeasure(string name, PerformanceEventLevel level, PerformanceEventKind kind, PerformanceMeasure parent)
        {
            Name = name;
            OwnLevel = level;
            Kind = kind;
            ParentMeasure = parent;
        }

        /// <summary>
        /// A finished measure of a known length, e.g. the time from start to a milestone.
        /// </summary>
        internal PerformanceMeasure(string name, double elapsedSeconds, PerformanceMeasure parent)
            : this(name, PerformanceEventLevel.Info, PerformanceEventKind.Startup, parent)
        {
            _fixedElapsedSeconds = elapsedSeconds;
            _stopwatch.Stop();
        }

        public string Name { get; }
        public PerformanceEventKind Kind { get; }
        public PerformanceEventLevel OwnLevel { get; }

        /// <summary>
        /// The highest level, by enum value, among this measure and all its descendants, found by
        /// recursing through each child's LevelWithChildren.
        /// </summary>
        public PerformanceEventLevel LevelWithChildren
        {
            get
            {
                var level = OwnLevel;
                foreach (var measure in InnerMeasures)
                {
                    if (measure.LevelWithChildren > level)
                    {
                        level = measure.LevelWithChildren;
                    }
                }

                return level;
            }
        }

        /// <summary>
        /// A running measure reports its time so far; after Stop, the stopwatch reading stays
        /// fixed.
        /// </summary>
        public virtual double TotalElapsedSeconds => _fixedElapsedSeconds ?? _stopwatch.Elapsed.TotalSeconds;
        public double? TotalTimePercentage { get; set; }
        /// <summary>
        /// A milestone is never active, because its constructor stops the stopwatch.
        /// </summary>
        public virtual bool IsActive => _stopwatch.IsRunning;

        public IReadOnlyList<IPerformanceMeasure> InnerMeasures
        {
            get
            {
                lock (_lock)
                {
                    // Returns a copy so that callers can iterate while other threads add or remove
                    // children.
                    return _innerMeasures.ToArray();
                }
            }
        }

        internal PerformanceMeasure ParentMeasure { get; }

        public IPerformanceMeasure Parent => ParentMeasure;

        /// <summary>
        /// Walks up the parents until RootPerformanceMeasure answers with itself. A measure without
        /// a parent that is not a root gives null.
        /// </summary>
        public virtual IRootPerformanceMeasure RootMeasure => ParentMeasure?.RootMeasure;

        internal void Add(IPerformanceMeasure measure)
        {
            lock (_lock)
            {
                _innerMeasures.Add(measure);
            }
        }

        internal bool Remove(IPerformanceMeasure measure)
        {
            lock (_lock)
            {
                return _innerMeasures.Remove(measure);
            }
        }

        internal void Stop()
        {
            _stopwatch.Stop();
        }

        public override string ToString()
        {
            return $"{Name} {TotalElapsedSeconds * 1000:0.#} ms";
        }
    }

    public class RootPerformanceMeasure : PerformanceMeasure, IRootPerformanceMeasure
    {
        /// <summary>
        /// A null thread name falls back to the id, e.g. "Thread 7" for thread id 7.
        /// </summary>
        public RootPerformanceMeasure(string threadName, int threadId)
            : base(threadName ?? $"Thread {threadId}", PerformanceEventLevel.Info, PerformanceEventKind.Root, null)
        {
            ThreadName = threadName;
            ThreadId = threadId;
        }

        public string ThreadName { get; }
        public int ThreadId { get; }

        public override IRootPerformanceMeasure RootMeasure => this;

        /// <summary>
        /// A thread's root spans the measures taken on it.
        /// </summary>
        public override double TotalElapsedSeconds
        {
            get
            {
                // The sum of the children's lengths, e.g. children of 0.12 s and 0.03 s give 0.15
                // s. With no children the result is zero.
                double total = 0;
                foreach (var measure in InnerMeasures)
                {
                    total += measure.TotalElapsedSeconds;
                }

                return total;
            }
        }

        public override bool IsActive => false;
    }
}
