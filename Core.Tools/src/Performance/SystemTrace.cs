/*
 * Opens named trace regions through the platform trace given to Initialize; callers wrap work in a
 * using block around the returned IDisposable. Both Measure overloads receive the caller's file
 * and member through compiler attributes and pass them to MeasurePrivate. That method returns the
 * shared no-op EmptyDisposable when no platform trace is set, when it reports itself unavailable,
 * or when no name can be built; otherwise the platform trace starts a region with the given
 * logging mode.
 */
using System;
using System.Runtime.CompilerServices;
using Core.Tools.Disposables;
using Core.Tools.Extensions;

namespace Core.Tools.Performance
{
    public class SystemTrace
    {
        private static IPlatformSpecificSystemTrace _platformSpecificSystemTrace;

        public static void Initialize(IPlatformSpecificSystemTrace platformSpecificSystemTrace)
        {
            _platformSpecificSystemTrace = platformSpecificSystemTrace;
        } 

        /// <summary>
        /// The getter is called here before availability is checked, so its cost is paid even when
        /// tracing is off.
        /// </summary>
        public static IDisposable Measure(
            Func<string> subNameGetter,
            [CallerFilePath] string callerFilePath = "",
            [CallerMemberName] string callerMemberName = "",
            SystemTraceLoggingMode loggingMode = SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd)
        {
            return MeasurePrivate(callerFilePath, callerMemberName, loggingMode, subNameGetter());
        }

        public static IDisposable Measure(
            string subName = null,
            [CallerFilePath] string callerFilePath = "", 
            [CallerMemberName] string callerMemberName = "",
            SystemTraceLoggingMode loggingMode = SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd)
        {
            return MeasurePrivate(callerFilePath, callerMemberName, loggingMode, subName);
        }

        private static IDisposable MeasurePrivate(
            string callerFilePath,
            string callerMemberName,
            SystemTraceLoggingMode loggingMode,
            string subName)
        {
            // Comparing with != true covers both a null trace and IsAvailable being false.
            if (_platformSpecificSystemTrace?.IsAvailable != true)
            {
                return EmptyDisposable.Instance;
            }

            var argument = GetFullName(callerFilePath, callerMemberName, subName);

            if (argument == null)
            {
                return EmptyDisposable.Instance;
            }

            return _platformSpecificSystemTrace.Start(argument, loggingMode);
        }

        private static string GetFullName(string callerFilePath, string callerMemberName, string subName)
        {
            // The compiler fills these arguments for direct calls, so they are empty only when
            // passed explicitly; then subName alone is the name, and a null subName makes
            // MeasurePrivate skip tracing.
            if (callerFilePath == "" || callerMemberName == "")
            {
                return subName;
            }

            // The name is the part derived from the file path, a dot and the member name, followed
            // by a dot and subName when one is given.
            var result = $"{callerFilePath.GetFileNameWithoutExtension()}.{callerMemberName}";

            if (subName != null)
            {
                result += $".{subName}";
            }

            return result;
        }
    }
}
