/*
 * Hands out loggers before the real logging strategy exists and later redirects them to it. Until
 * Switch, each request returns a RelayLogger bound to the dummy strategy and tracked by weak
 * reference, so unused loggers can still be collected. Switch installs the new strategy, makes
 * later requests bypass the relay, and retargets every tracked logger still alive.
 */
using System.Collections.Generic;
using Core.Tools.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Core.Tools.Weak;

namespace Mobile.Infrastructure.Instrumentation
{
    public class SwitchableLoggerCreationStrategy : ISwitchableLoggerCreationStrategy
    {
        private readonly object _lock = new object();
        [NotNull] private readonly List<WeakReference<RelayLogger>> _relayLoggers;

        private volatile ILoggerCreationStrategy _currentLoggerCreationStrategy;
        private volatile bool _wasInitialized;

        public SwitchableLoggerCreationStrategy([NotNull] IMobileDummyLoggerStrategyFactory dummyLoggerStrategyFactory)
        {
            _relayLoggers = new List<WeakReference<RelayLogger>>();
            _currentLoggerCreationStrategy = dummyLoggerStrategyFactory.Create();
        }

        public ILogger GetLoggerWithName(string name)
        {
            if (_wasInitialized)
                return _currentLoggerCreationStrategy.GetLoggerWithName(name);

            lock (_lock)
            {
                var logger = new RelayLogger(name);
                logger.SwitchTo(_currentLoggerCreationStrategy);
                _relayLoggers.Add(new WeakReference<RelayLogger>(logger));
                return logger;
            }
        }

        public void Switch(ILoggerCreationStrategy loggerCreationStrategy)
        {
            // The strategy is written before the volatile flag, so a caller that sees the flag set
            // also sees the new strategy.
            _currentLoggerCreationStrategy = loggerCreationStrategy;
            _wasInitialized = true;

            WeakReference<RelayLogger>[] relayLoggersWeakReferencesCopy;
            lock (_lock)
            {
                // Copies and clears under the lock, then retargets outside it; loggers already
                // collected have a null Target and are skipped.
                relayLoggersWeakReferencesCopy = _relayLoggers.ToArray();
                _relayLoggers.Clear();
            }

            foreach (var relayLoggerWeakReference in relayLoggersWeakReferencesCopy)
                relayLoggerWeakReference.Target?.SwitchTo(_currentLoggerCreationStrategy);
        }
    }
}
