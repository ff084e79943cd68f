using Core.Tools.Application.Instrumentation.Performance;

namespace Mobile.Domain.MemoryProfiling
{
    /// <summary>
    /// Holds the memory status service for code that runs before or outside the main container.
    /// </summary>
    public static class MemoryMonitorService
    {
        public static IMemoryStatusService MemoryStatusService { get; private set; }

        public static void Initialize(IMemoryStatusService memoryStatusService)
        {
            MemoryStatusService = memoryStatusService;
        }
    }
}
