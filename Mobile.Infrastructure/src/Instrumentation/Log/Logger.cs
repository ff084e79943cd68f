/*
 * Named logger that turns each call into one event built by the events factory from this logger's
 * name, the level, an optional message and an optional exception, and hands it to the log service.
 * Format-string overloads run through TryFormat first. Flush is reachable only through the ILogger
 * interface and forwards to the service.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    public partial class Logger : ILogger
    {
        private readonly string _name;
        private readonly ILogService _logService;
        private readonly ILogEventsFactory _logEventsFactory;

        public Logger(string name, ILogService logService, ILogEventsFactory logEventsFactory)
        {
            _name = name;
            _logService = logService;
            _logEventsFactory = logEventsFactory;
        }

        public void Debug(string message)
        {
            Log(LogLevel.Debug, message);
        }

        public void Debug(Exception exception)
        {
            Log(LogLevel.Debug, exception: exception);
        }

        public void Trace(string message)
        {
            Log(LogLevel.Trace, message);
        }

        public void Trace(string format, params object[] args)
        {
            Log(LogLevel.Trace, TryFormat(format, args));
        }

        public void TraceException(Exception exception, string message)
        {
            Log(LogLevel.Trace, message, exception);
        }

        void ILogger.Flush()
        {
            _logService.Flush();
        }

        public void Info(string message)
        {
            Log(LogLevel.Info, message);
        }

        public void Info(string format, params object[] args)
        {
            Log(LogLevel.Info, TryFormat(format, args));
        }

        public void Info(Exception exception)
        {
            Log(LogLevel.Info, exception: exception);
        }

        public void InfoException(Exception exception, string message)
        {
            Log(LogLevel.Info, message, exception);
        }

        /// <summary>
        /// The parameter is named format, but it is logged as plain text with no formatting, so
        /// braces stay as written.
        /// </summary>
        public void Warn(string format)
        {
            Log(LogLevel.Warn, format);
        }

        public void Warn(string format, params object[] args)
        {
            Log(LogLevel.Warn, TryFormat(format, args));
        }

        public void Warn(Exception exception)
        {
            Log(LogLevel.Warn, exception: exception);
        }

        public void Warn(Exception exception, string message)
        {
            Log(LogLevel.Warn, message, exception);
        }

        public void Error(string message)
        {
            Log(LogLevel.Error, message);
        }

        public void Error(string format, params object[] args)
        {
            Log(LogLevel.Error, TryFormat(format, args));
        }

        public void Error(Exception exception, string message)
        {
            Log(LogLevel.Error, message, exception);
        }

        public void Error(Exception exception)
        {
            Log(LogLevel.Error, exception: exception);
        }

        /// <summary>
        /// A malformed pattern such as "Value {0", or "{1}" with only one argument, makes
        /// string.Format throw FormatException, and the raw pattern is logged instead of failing
        /// the call. A null format throws ArgumentNullException, which is not caught here.
        /// </summary>
        private string TryFormat(string format, object[] args)
        {
            try
            {
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                return format;
            }
        }

        /// <summary>
        /// Message and exception both default to null, so exception-only overloads send a null
        /// message and message-only overloads send a null exception.
        /// </summary>
        private void Log(LogLevel logLevel, string? message = null, Exception? exception = null)
        {
            _logService.AddEvent(_logEventsFactory.Create(_name, logLevel, message, exception));
        }
    }
}
