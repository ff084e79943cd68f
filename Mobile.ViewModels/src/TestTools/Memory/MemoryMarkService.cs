using System;

namespace Mobile.ViewModels.TestTools.Memory
{
    /// <summary>
    /// The managed memory recorded by the last "mark memory" test tool, to compare against later.
    /// </summary>
    internal static class MemoryMarkService
    {
        public static long? MarkedBytes { get; set; }

        public static bool IsMeasurementEnabled { get; set; }

        public static string ToMegabytes(long bytes) => $"{bytes / 1024d / 1024d:0.0} MB";
    }
}
