namespace Core.Tools.Utils
{
    /// <summary>
    /// Lets a test tool track objects that should be collected; without a strategy nothing happens.
    /// </summary>
    public static class MemoryLeakHelper
    {
        private static IMemoryLeakStrategy _strategy;

        public static void Initialize(IMemoryLeakStrategy strategy)
        {
            _strategy = strategy;
        }

        public static void CreateLeak(object o)
        {
            _strategy?.CreateLeak(o);
        }

        public static void Dispose(object o)
        {
            _strategy?.Dispose(o);
        }
    }
}
