using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using WeakReference = Core.Tools.Weak.WeakReference<Core.Tools.Application.Instrumentation.Log.RelayLogger>;

namespace Core.Tools.Application.Instrumentation.Log
{
    /// <summary>
    /// Static part: hands out named loggers from the strategy given to Initialize. Loggers asked
    /// for earlier (static fields) are relays that are switched to that strategy on Initialize.
    /// Instance part: a per-connection factory whose logger names carry the connection name and
    /// a version that IncrementVersion bumps.
    /// </summary>
    public class LoggerFactory
    {
        private static readonly object _lock = new object();
        private static readonly List<WeakReference> _pendingLoggers = new List<WeakReference>();
        private static volatile ILoggerCreationStrategy _loggerCreationStrategy;

        private readonly string _name;
        private int _version;

        private LoggerFactory(string name)
        {
            _name = name;
        }

        public static void Initialize(ILoggerCreationStrategy loggerCreationStrategy)
        {
            WeakReference[] pending;
            lock (_lock)
            {
                _loggerCreationStrategy = loggerCreationStrategy;
                pending = _pendingLoggers.ToArray();
                _pendingLoggers.Clear();
            }

            foreach (var reference in pending)
            {
                reference.Target?.SwitchTo(loggerCreationStrategy);
            }
        }

        public static ILogger GetClassLogger(string className)
        {
            var strategy = _loggerCreationStrategy;
            if (strategy != null)
            {
                return strategy.GetLoggerWithName(className);
            }

            lock (_lock)
            {
                if (_loggerCreationStrategy != null)
                {
                    return _loggerCreationStrategy.GetLoggerWithName(className);
                }

                var logger = new RelayLogger(className);
                _pendingLoggers.Add(new WeakReference(logger));
                return logger;
            }
        }

        /// <summary>
        /// Names the logger after the class that declares the calling member.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILogger GetClassLogger()
        {
            var callerType = new StackFrame(1, false).GetMethod()?.DeclaringType;
            return GetClassLogger(callerType?.Name ?? "Unknown");
        }

        public static LoggerFactory GetLoggerFactory(string name)
        {
            return new LoggerFactory(name);
        }

        public void IncrementVersion()
        {
            global::System.Threading.Interlocked.Increment(ref _version);
        }

        public ILogger GetRootLogger()
        {
            return GetClassLogger($"{_name}#{_version}");
        }

        public ILogger GetLogger<T>()
        {
            return GetClassLogger($"{_name}#{_version}.{typeof(T).Name}");
        }
    }
}
