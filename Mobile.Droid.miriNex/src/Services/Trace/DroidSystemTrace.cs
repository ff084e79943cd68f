/*
 * Opens Android system trace sections that close when the returned token is disposed, with
 * optional logging at start and end. IsAvailable is fixed to false, so Start hands back the empty
 * disposable and no section is opened.
 */
using System;
using Android.App;
using Android.OS;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Disposables;
using Core.Tools.Performance;

namespace Mobile.Droid.miriNex.Services.Trace;

public class DroidSystemTrace : IPlatformSpecificSystemTrace
{
    public IDisposable Start(string sectionName, SystemTraceLoggingMode loggingMode)
    {
        if (!IsAvailable)
        {
            return EmptyDisposable.Instance;
        }

        return new DroidSystemTraceToken(sectionName, loggingMode);
    }

    public bool IsAvailable => false;
}

internal class DroidSystemTraceToken : IDisposable
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidSystemTraceToken));

    private const int MaxSectionNameLength = 127; // 127 is a documented limit of custom instrumentation method names.
    private readonly SystemTraceLoggingMode _loggingMode;
    private readonly string _sectionName;
    private readonly long _startTime;

    public DroidSystemTraceToken(string sectionName, SystemTraceLoggingMode loggingMode)
    {
        _sectionName = sectionName;
        _loggingMode = loggingMode;

        // CurrentThreadTimeMillis counts time the calling thread has run, so the logged duration
        // is thread time and relies on Dispose running on the same thread.
        _startTime = SystemClock.CurrentThreadTimeMillis();

        if (_loggingMode.HasFlag(SystemTraceLoggingMode.LogStart))
        {
            _logger.Trace($"BeginSection {sectionName}");
        }

        // Only the name passed to the platform is cut to 127 characters; the log lines keep the
        // full name.
        if (sectionName.Length > MaxSectionNameLength)
        {
            sectionName = sectionName.Substring(0, MaxSectionNameLength);
            _logger.Warn($"Section name is too long, truncating to {sectionName}");
        }

        Android.OS.Trace.BeginSection(sectionName);
    }

    public void Dispose()
    {
        if (_loggingMode.HasFlag(SystemTraceLoggingMode.LogEnd))
        {
            var completionTime = SystemClock.CurrentThreadTimeMillis() - _startTime;
            _logger.Trace($"EndSection {_sectionName}, completed in {completionTime} ms");
        }

        // EndSection closes the section most recently begun on this thread, so tokens must be
        // disposed in reverse order on the thread that created them.
        Android.OS.Trace.EndSection();
    }
}
