/*
 * Part of Logger that implements the ILogger level methods by funnelling every call into the
 * private Log. Log has the injected factory build an event tagged with this logger's name and
 * level, then passes it to the log service. Overloads taking a format and arguments go through
 * TryFormat first, and exception-only overloads pass a null message.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    public partial class Logger: ILogger
    {
        public Logger(string name, ILogService logService, ILogEventsFactory logEventsFactory)
        {
            _name = name;
            _logService = logService;
            _logEventsFactory = logEventsFactory;
        }
        
        public void Debug(string message) => Log(LogLevel.Debug, message);
        
        public void Debug(Exception exception) => Log(LogLevel.Debug, null, exception);

        public void Trace(string message) => Log(LogLevel.Trace, message);

        public void Trace(string format, params object[] args) => Log(LogLevel.Trace, TryFormat(format, args));

        public void TraceException(Exception exception, string message) => Log(LogLevel.Trace, message, exception);

        /// <summary>
        /// Explicit interface implementation: Flush is reachable only through an ILogger reference
        /// and delegates straight to the log service.
        /// </summary>
        void ILogger.Flush() => _logService.Flush();
        
        public void Info(string message) => Log(LogLevel.Info, message);

        public void Info(string format, params object[] args) => Log(LogLevel.Info, TryFormat(format, args));

        public void Info(Exception exception) => Log(LogLevel.Info, null, exception);

        public void InfoException(Exception exception, string message) => Log(LogLevel.Info, message, exception);

        /// <summary>
        /// This single-argument overload skips string.Format, so braces in the text are logged
        /// literally.
        /// </summary>
        public void Warn(string format) => Log(LogLevel.Warn, format);

        public void Warn(string format, params object[] args) => Log(LogLevel.Warn, TryFormat(format, args));

        public void Warn(Exception exception) => Log(LogLevel.Warn, null, exception);

        public void Warn(Exception exception, string message) => Log(LogLevel.Warn, message, exception);

        public void Error(string message) => Log(LogLevel.Error, message);

        public void Error(string format, params object[] args) => Log(LogLevel.Error, TryFormat(format, args));

        public void Error(Exception exception, string message) => Log(LogLevel.Error, message, exception);

        public void Error(Exception exception) => Log(LogLevel.Error, null, exception);

        /// <summary>
        /// On a FormatException, such as "{0} {1}" with one argument, the unformatted template is
        /// returned so the message is still logged instead of the call throwing.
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

        private void Log(LogLevel logLevel, string message = null, Exception exception = null)
        {
            _logService.AddEvent(_logEventsFactory.Create(_name, logLevel, message, exception));
        }
    }
}
