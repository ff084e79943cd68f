/*
 * Maps each rendered event's level to an Android log priority and writes the formatted message to
 * logcat, using the logger name as the tag.
 */
using Android.Util;
using AndroidLog = Android.Util.Log;
using Mobile.Domain.Instrumentation.Log;
using Mobile.Infrastructure.Instrumentation.Log;

namespace Mobile.Droid.Infrastructure.Instrumentation
{
  /// <summary>Writes each rendered line to the Android system log, tagged with its logger's name.</summary>
  public class DroidLogcatLogEventsTarget : IConsoleLogEventsTarget
  {
    public void OnLogEvent(RenderedLogEvent newLogEvent)
    {
      var level = newLogEvent.LogEvent.Level;
      // Levels are compared by their order, and each band runs up to the next named level. A level
      // below Debug becomes Verbose, levels from Debug up to Info become Debug, and so on; Error
      // and anything above it become Error.
      var priority = level < LogLevel.Debug ? LogPriority.Verbose
        : level < LogLevel.Info ? LogPriority.Debug
        : level < LogLevel.Warn ? LogPriority.Info
        : level < LogLevel.Error ? LogPriority.Warn
        : LogPriority.Error;
      AndroidLog.WriteLine(priority, newLogEvent.LogEvent.LoggerName, newLogEvent.FormattedMessage);
    }
  }
}
