/*
 * Checks that code runs on the UI thread through the strategy given to Initialize, logging the
 * stack trace and an error instead of throwing when the check fails or runs before Initialize.
 */
using System;
using System.Threading;
using System.Diagnostics;
using Core.Tools.Application.Instrumentation.Log;

namespace Core.Tools.Threading.Asserts
{
    public static class UIThreadAssert
    {
        private static bool _initialized;
        private static ICheckThreadStrategy _checkThreadStrategy;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("UIThreadAssert");

        internal static void ThreadIsAlwaysUI()
        {
            AssertThreadIsUI();
        }

        /// <summary>
        /// Removed, like its callers in ThreadAssert, from code compiled without DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        internal static void ThreadIsUIInDebug()
        {
            AssertThreadIsUI();
        }
        
        private static void AssertThreadIsUI()
        {       
            // The two failure paths report differently: a call before Initialize logs through
            // Error, while a wrong thread logs through DevError.
            if (!_initialized)
            {
                _logger.Info(Environment.StackTrace);
                _logger.Error("UIThreadAssert is not initialized yet");
                return;
            }

            var isUIThread = _checkThreadStrategy.IsCurrentThreadValid();
            if (isUIThread)
            {
                return;
            }                    
            _logger.Info(Environment.StackTrace);
            _logger.DevError("Thread is not UIThread");
        }

        public static void Initialize(ICheckThreadStrategy checkThreadStrategy)
        {
            _initialized = true;
            _checkThreadStrategy = checkThreadStrategy;
        }
    }
}
