/*
 * Declares starting a named trace section, which returns an IDisposable, plus an IsAvailable
 * check.
 */
using System;

namespace Core.Tools.Performance
{
    public interface IPlatformSpecificSystemTrace
    {
        bool IsAvailable { get; }
        IDisposable Start(string sectionName, SystemTraceLoggingMode loggingMode);
    }
}
