/*
 * Times a code section for test tooling. Measure returns a disposable that, when disposed, logs
 * the key and elapsed time if it reached 5 ms. With test tools off, it returns a shared no-op
 * disposable and nothing is timed.
 */
using System;
using System.Diagnostics;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Disposables;
using Core.Tools.Extensions;
using Core.Tools.Instrumentation;

namespace Mobile.Droid.Infrastructure.Services
{
    public static class TestToolsPerformanceLog
    {
        private static readonly ILogger _logger =
            LoggerFactory.GetClassLogger(nameof(TestToolsPerformanceLog));

        public static IDisposable Measure(string key)
        {
            if (TestTools.AreEnabled == false)
            {
                return EmptyDisposable.Instance;
            }
                
            var stopwatch = new Stopwatch(); 
            stopwatch.Start();

            return new RelayDisposable(Dispose);

            void Dispose()
            {
                stopwatch.Stop();
                // Example: a 4 ms section is not logged, and a 5 ms section logs "key took 5ms".
                if (stopwatch.ElapsedMilliseconds >= 5)
                {
                    _logger.Info(FormatMessage());
                }
                    
                string FormatMessage()
                {
                    return $"{key} took {stopwatch.ElapsedMilliseconds}ms";
                }
            }
        }
    }
}
