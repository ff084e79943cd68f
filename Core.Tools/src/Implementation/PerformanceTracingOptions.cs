namespace Core.Tools.Implementation
{
    public static class PerformanceTracingOptions
    {
        public const int WarningThresholdMilliseconds = 20;

        public static bool IsTracingEnabled =>
#if ENABLE_UNITY_PERFORMANCE_TRACER
            true;
#else
            false;
#endif
    }
}
