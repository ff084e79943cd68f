/*
 * Flags for trace logging; LogStart | LogEnd gives 3, which selects both.
 */
using System;

namespace Core.Tools.Performance
{
    [Flags]
    public enum SystemTraceLoggingMode
    {
        None = 0,
        LogStart = 1 << 0,
        LogEnd = 1 << 1
    }
}
