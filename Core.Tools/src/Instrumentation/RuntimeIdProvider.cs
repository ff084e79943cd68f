/*
 * Issues ascending process-wide ids starting at 1; the atomic increment gives concurrent callers
 * distinct ids.
 */
using System.Threading;

namespace Core.Tools.Instrumentation
{
    public static class RuntimeIdProvider
    {
        private static long _lastUsedId;

        public static long GenerateId()
        {
            return Interlocked.Increment(ref _lastUsedId);
        }
    }
}
