/*
 * A named logger whose real output can be redirected while the program runs. SwitchTo asks a
 * strategy for a logger under this logger's name, and every later call is forwarded to that
 * logger. Until the first switch there is no target, so each call is a no-op.
 */
using System;

namespace Core.Tools.Application.Instrumentation.Log
{
    /// <summary>
    /// Forwards every call to a logger of the same name taken from the strategy it was last
    /// switched to; calls before the first switch are dropped.
    /// </summary>
    public class RelayLogger : ILogger
    {
        private readonly string _name;
        /// <summary>
        /// Volatile so that a switch made on one thread is seen by callers on other threads. Each
        /// forwarding call reads the field once through ?., so a single call goes wholly to the old
        /// target or wholly to the new one.
        /// </summary>
        private volatile ILogger _target;

        public RelayLogger(string name)
        {
            _name = name;
        }

        /// <summary>
        /// May be called any number of times. The previous target is simply replaced; nothing here
        /// flushes it. A null strategy throws before the target changes.
        /// </summary>
        public void SwitchTo(ILoggerCreationStrategy loggerCreationStrategy)
        {
            _target = loggerCreationStrategy.GetLoggerWithName(_name);
        }

        public void Debug(string message) => _target?.Debug(message);

        public void Debug(Exception exception) => _target?.Debug(exception);

        public void Trace(string message) => _target?.Trace(message);

        public void Trace(string format, params object[] args) => _target?.Trace(format, args);

        public void TraceException(Exception exception, string message) => _target?.TraceException(exception, message);

        /// <summary>
        /// Before the first switch, Flush does nothing either, so anything logged earlier is not
        /// buffered anywhere.
        /// </summary>
        public void Flush() => _target?.Flush();

        public void Info(string message) => _target?.Info(message);

        public void Info(string format, params object[] args) => _target?.Info(format, args);

        public void Info(Exception exception) => _target?.Info(exception);

        public void InfoException(Exception exception, string message) => _target?.InfoException(exception, message);

        public void Warn(string format) => _target?.Warn(format);

        public void Warn(string format, params object[] args) => _target?.Warn(format, args);

        public void Warn(Exception exception) => _target?.Warn(exception);

        public void Warn(Exception exception, string message) => _target?.Warn(exception, message);

        public void Error(string message) => _target?.Error(message);

        public void Error(string format, params object[] args) => _target?.Error(format, args);

        public void Error(Exception exception, string message) => _target?.Error(exception, message);

        public void Error(Exception exception) => _target?.Error(exception);
    }
}
