/*
 * Gates test-only assertions behind a flag set once at start-up. Initialize must run before
 * AreEnabled or Assert is used, or both throw NotInitializedException. When enabled, a false
 * condition throws FailOnlyIfTestToolsEnabledException.
 */
using Core.Tools.Exceptions;

namespace Core.Tools.Instrumentation
{
    public static class TestTools
    {
        private static bool _initialized;
        private static bool _enabled;

        public static bool AreEnabled
        {
            get
            {
                ThrowExceptionIfNotInitialized();
                return _enabled;
            }
            private set => _enabled = value;
        }

        public static void Initialize(bool areEnabled)
        {
            AreEnabled = areEnabled;
            _initialized = true;
        }

        public static void Assert(bool condition, string message)
        {
            ThrowExceptionIfNotInitialized();

            // When disabled, the condition is ignored entirely, so a false condition passes
            // without notice.
            if (!AreEnabled)
            {
                return;
            }

            if (!condition)
            {
                throw new FailOnlyIfTestToolsEnabledException(message);
            }
        }

        private static void ThrowExceptionIfNotInitialized()
        {
            if (!_initialized)
            {
                throw new NotInitializedException("TestTools are not initialized");
            }
        }
    }
}
