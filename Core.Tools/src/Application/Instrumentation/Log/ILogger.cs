/*
 * Logging contract with trace, debug, info, warn and error levels, where each level takes a plain
 * message, a format string with arguments, or an exception. It also has a Flush method and a
 * default DevError that reports a developer mistake at error level.
 */
using System;

namespace Core.Tools.Application.Instrumentation.Log
{
    public interface ILogger
    {
        void Debug(string message);
        void Debug(Exception exception);

        void Trace(string message);
        void Trace(string format, params object[] args);
        void TraceException(Exception exception, string message);

        void Flush();

        void Info(string message);
        void Info(string format, params object[] args);
        void Info(Exception exception);
        void InfoException(Exception exception, string message);

        /// <summary>
        /// A call to Warn with a single string binds here rather than to the params overload, so
        /// that string is passed through as it is.
        /// </summary>
        void Warn(string format);
        void Warn(string format, params object[] args);
        void Warn(Exception exception);
        void Warn(Exception exception, string message);

        void Error(string message);
        void Error(string format, params object[] args);
        void Error(Exception exception, string message);
        void Error(Exception exception);

        /// <summary>
        /// An error that points to a developer mistake; it is logged at error level.
        /// </summary>
        void DevError(string message) => Error(message);
    }
}
