/*
 * Drives a rolling refresh over a set of symbols, one at a time. A cycle starts when the restart
 * timer ticks: the current set is copied into a queue and RefreshSymbolModel is raised for the
 * symbol at its head. That symbol stays queued until the caller reports completion through
 * TryMoveNext. TryMoveNext drops the head and raises the next symbol or, on a connection that is
 * not normal, waits the slow-connection delay and tries again. When the queue runs dry the restart
 * timer is armed, so symbols A and B give A, B, pause, A, B.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Connection;
using Mobile.Domain.Timers;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    [UsedImplicitly, Export(InstanceKind.InstancePerDependency, As = typeof(IRefreshMarketDepthLoop))]
    public class RefreshMarketDepthLoop : IRefreshMarketDepthLoop
    {
        private readonly IActiveStateMainThreadTimer _loopRestartTimer;
        private readonly IMarketDataConnectionSpeedMonitor _marketDataConnectionSpeedMonitor;
        private readonly IActiveStateMainThreadTimer _slowConnectionDelayTimer;
        /// <summary>
        /// The symbols currently in rotation; membership here, not in the queue, decides whether a
        /// symbol is refreshed.
        /// </summary>
        private readonly HashSet<ISymbol> _refreshedSymbols = new HashSet<ISymbol>();
        /// <summary>
        /// Order for the current cycle; removed symbols may linger here and are skipped when
        /// reached.
        /// </summary>
        private readonly Queue<ISymbol> _refreshedSymbolsQueue = new Queue<ISymbol>();

        public RefreshMarketDepthLoop
        (
            IMarketDataConnectionSpeedMonitor marketDataConnectionSpeedMonitor,
            IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory,
            IRefreshMarketDepthDelayProvider refreshMarketDepthDelayProvider
        )
        {
            _marketDataConnectionSpeedMonitor = marketDataConnectionSpeedMonitor;
            _loopRestartTimer = activeStateMainThreadTimerFactory.Create();
            _slowConnectionDelayTimer = activeStateMainThreadTimerFactory.Create();

            _loopRestartTimer.Interval = refreshMarketDepthDelayProvider.RestartDelay;
            _slowConnectionDelayTimer.Interval = refreshMarketDepthDelayProvider.SlowConnectionWaitDelay;

            _loopRestartTimer.Tick += OnLoopRestartTimerTick;
            _slowConnectionDelayTimer.Tick += OnSlowConnectionDelayTimerTick;
        }
        
        public void AddSymbol(ISymbol symbolModel)
        {
            _refreshedSymbols.Add(symbolModel);
            
            // Only the first symbol into an empty set arms the timer, so the first cycle starts
            // one restart delay later. Symbols added mid-cycle wait for the next cycle.
            if (_refreshedSymbols.Count == 1)
            {
                _loopRestartTimer.Start();
            }
        }

        public void RemoveSymbol(ISymbol symbolModel)
        {
            _refreshedSymbols.Remove(symbolModel);
        }

        public void Clear()
        {
            // Both timers are stopped before the collections are emptied, so no later tick starts
            // a cycle over the old contents.
            _slowConnectionDelayTimer.Stop();
            _loopRestartTimer.Stop();
            
            _refreshedSymbols.Clear();
            _refreshedSymbolsQueue.Clear();
        }

        public event Action<ISymbol> RefreshSymbolModel;

        public void TryMoveNext()
        {
            // The head is dequeued only on the normal branch, so a slow connection keeps the
            // just-refreshed symbol at the head until the retry.
            if (_marketDataConnectionSpeedMonitor.ConnectionSpeed == ConnectionSpeed.Normal)
            {
                TryDequeueTopSymbolModel();
                TryRefreshNextSymbolModel();
            }
            else
            {
                _slowConnectionDelayTimer.Start();
            }
        }

        private void OnSlowConnectionDelayTimerTick()
        {
            _slowConnectionDelayTimer.Stop();
            
            TryMoveNext();
        }

        private void TryRefreshNextSymbolModel()
        {
            if (TryGetNextSymbolModelForRefresh() is { } symbolModel)
            {
                RefreshSymbolModel.Raise(symbolModel);
            }
            else
            {
                // An empty rotation leaves both timers stopped until AddSymbol arms the restart
                // timer again.
                StartLoopRestartTimerIfNeeded();
            }
        }

        private void StartLoopRestartTimerIfNeeded()
        {
            if (_refreshedSymbols.Count > 0 )
            {
                _loopRestartTimer.Start();
            }
        }

        private void OnLoopRestartTimerTick()
        {
            // The timer is stopped on every tick, so it acts as a one-shot delay.
            _loopRestartTimer.Stop();
            
            if (_refreshedSymbols.Count > 0 )
            {
                RestartRefreshLoop();
            }
        }
        
        private void RestartRefreshLoop()
        {
            InitializeSymbolsQueue();

            TryRefreshNextSymbolModel();
        }

        private void InitializeSymbolsQueue()
        {
            foreach (var symbol in _refreshedSymbols)
            {
                _refreshedSymbolsQueue.Enqueue(symbol);
            }
        }

        private ISymbol TryGetNextSymbolModelForRefresh()
        {
            while (_refreshedSymbolsQueue.Count > 0)
            {
                // Peeks rather than dequeues, so the symbol being refreshed stays at the head for
                // TryDequeueTopSymbolModel to remove.
                var symbolModel = _refreshedSymbolsQueue.Peek();
                if (_refreshedSymbols.Contains(symbolModel))
                {
                    return symbolModel;
                }

                _refreshedSymbolsQueue.Dequeue();
            }

            return null;
        }

        private void TryDequeueTopSymbolModel()
        {
            if (_refreshedSymbolsQueue.Count == 0)
            {
                return;
            }
            
            _refreshedSymbolsQueue.Dequeue();
        }

        public void Dispose()
        {
            _loopRestartTimer.Tick -= OnLoopRestartTimerTick;
            _slowConnectionDelayTimer.Tick -= OnSlowConnectionDelayTimerTick;

            _slowConnectionDelayTimer.Dispose();
            _loopRestartTimer.Dispose();
        }
    }
}
