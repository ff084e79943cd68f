/*
 * Checks that code runs on the main thread, using the strategy passed to Initialize. A failed
 * check, or a check made before Initialize, logs the stack trace and an error and then returns;
 * the asserts never throw. Calls to ThreadIsMainInDebug are removed from builds without DEBUG.
 */
using System;
using System.Threading;
using System.Diagnostics;
using Core.Tools.Application.Instrumentation.Log;

namespace Core.Tools.Threading.Asserts
{
    public static class MainThreadAssert
    {
        private static ICheckThreadStrategy _checkThreadStrategy;
        private static bool _initialized;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MainThreadAssert");

        internal static void ThreadIsAlwaysMain()
        {
            AssertThreadIsMain();
        }
        
        public static bool IsMainThread()
        {
            // Unlike the assert paths this has no initialization check, so calling it before
            // Initialize throws NullReferenceException on the null strategy.
            return _checkThreadStrategy.IsCurrentThreadValid();
        }

        /// <summary>
        /// Conditional removes calls, and their argument evaluation, wherever the calling code is
        /// compiled without DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        internal static void ThreadIsMainInDebug()
        {
            AssertThreadIsMain();
        }
        
        private static void AssertThreadIsMain()
        {
            if (!_initialized)
            {
                _logger.Info(Environment.StackTrace);
                _logger.Error("MainThreadAssert is not initialized yet");
                return;
            }
            
            var isMainThread = _checkThreadStrategy.IsCurrentThreadValid();

            if (isMainThread)
            {
                return;
            }
            _logger.Info(Environment.StackTrace);
            _logger.DevError("Thread is not MainThread");
        }

        public static void Initialize(ICheckThreadStrategy checkThreadStrategy)
        {
            _initialized = true;
            _checkThreadStrategy = checkThreadStrategy;
        }
    }
}
