/*
 * Declares timing of named sections of work, either as a disposable scope or by wrapping a
 * delegate, and reading back the collected root measures and their total time in seconds.
 */
using System;
using System.Collections.Generic;

namespace Core.Tools.Application.Instrumentation.Performance
{
    public interface IPerformanceMeasurer
    {
        double TotalMeasuredTimeInSeconds { get; }
        
        IReadOnlyList<IPerformanceMeasure> GetRootMeasures();
        void Start();

        /// <summary>
        /// Returns an IDisposable, so a caller can bracket a section with a using block; level and
        /// kind default to Info and Unspecified, as in every Measure overload.
        /// </summary>
        IDisposable Measure(string name, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified);

        void Measure(Action action, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info,
            PerformanceEventKind kind = PerformanceEventKind.Unspecified);
        void Measure<T>(Action<T> action, T parameter, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info, PerformanceEventKind kind = PerformanceEventKind.Unspecified);
        /// <summary>
        /// The Func overload returns T, so a measured computation hands its result straight back to
        /// the caller.
        /// </summary>
        T Measure<T>(Func<T> func, string name = null, PerformanceEventLevel level = PerformanceEventLevel.Info,
            PerformanceEventKind kind = PerformanceEventKind.Unspecified);

        void StopWindowShown();
        void StopActivated();
        void StopToCollectMeasuring();
        void RemoveCurrentMeasure(IPerformanceMeasure measure);
        /// <summary>
        /// Reports its outcome as a bool instead of throwing.
        /// </summary>
        bool StopCurrentWithName(string name);
    }
}
