/*
 * Logs the start of a titled action and returns a disposable that logs the elapsed milliseconds
 * when disposed, for use around a using block.
 */
using System;
using System.Diagnostics;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Disposables;
using Core.Tools.Instrumentation;

namespace Core.Tools.Implementation.Instrumentation
{
    [Export(InstanceKind.Global, typeof(IStopwatchMeasurementsService))]
    public class StopwatchMeasurementsService : IStopwatchMeasurementsService
    {
        public IDisposable Measure(ILogger logger, string title, params object[] parameters)
        {
            // The title is a format string filled from parameters, and it is formatted again at
            // the end, so mutable arguments may show different values.
            logger.Info("Action '{0}' started", string.Format(title, parameters));
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            return new RelayDisposable(() =>
            {
                stopwatch.Stop();
                logger.Info("Action '{0}' finished in {1} ms", string.Format(title, parameters), stopwatch.ElapsedMilliseconds);
            });
        }
    }
}
