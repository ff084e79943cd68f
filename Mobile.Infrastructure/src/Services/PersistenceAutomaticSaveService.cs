/*
 * Saves persisted state on a main-thread timer driven by incoming spot quotes. The first quote
 * received while the system is ready starts the timer with a 500 ms interval. Each tick switches
 * the interval to one minute and starts a save. When the system becomes not ready, the timer
 * stops, and the next quote restarts it with the short interval again.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Persistence;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Infrastructure.Server.Symbol.Quotes;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(PersistenceAutomaticSaveService))]
    public class PersistenceAutomaticSaveService : IDisposable
    {
        private readonly IPersistenceService _persistenceService;
        private readonly ISpotQuoteReceiveClient _spotQuoteReceiveClient;
        private readonly ISystemReadyMonitor _systemReadyMonitor;
        private readonly IPowerConsumingMainThreadTimer _timer;

        public PersistenceAutomaticSaveService(ISystemReadyMonitor systemReadyMonitor, ISpotQuoteReceiveClient spotQuoteClient,
            IPowerConsumingMainThreadTimerFactory timerFactory, IPersistenceService persistenceService)
        {
            // The timer is a main-thread timer, and construction is asserted to happen on the main
            // thread.
            ThreadAssert.IsMain();
            _systemReadyMonitor = systemReadyMonitor;
            _spotQuoteReceiveClient = spotQuoteClient;
            _persistenceService = persistenceService;
            // The timer is created in Throttle schedule mode.
            _timer = timerFactory.Create(ScheduleMode.Throttle);

            _spotQuoteReceiveClient.QuoteReceived += OnQuotesReceived;
            _timer.Tick += OnTick;
            _systemReadyMonitor.NotReady += OnSystemReadyMonitorNotReady;
        }

        private void OnSystemReadyMonitorNotReady()
        {
            _timer.Stop();
        }

        private void OnQuotesReceived(ISpotQuote spotQuote)
        {
            // While the timer runs, quotes do nothing, so a steady stream of quotes does not reset
            // the schedule.
            if (_timer.IsStarted)
            {
                return;
            }

            // Quotes that arrive before the system is ready do not start saving.
            if (_systemReadyMonitor.IsReady)
            {
                StartTimer();
            }
        }

        private void StartTimer()
        {
            _timer.Interval = 500.Milliseconds();
            _timer.Start();
        }

        private void OnTick()
        {
            // After the first tick the interval becomes one minute. For example, a start at 0 ms
            // saves at about 500 ms and then about every minute after that.
            _timer.Interval = 1.Minute();
            // The returned save is not awaited, so the next tick can come before the previous save
            // finishes.
            _persistenceService.SaveAsync();
        }

        public void Dispose()
        {
            _timer.Tick -= OnTick;
            _spotQuoteReceiveClient.QuoteReceived -= OnQuotesReceived;
            _systemReadyMonitor.NotReady -= OnSystemReadyMonitorNotReady;
            _timer.Dispose();
        }
    }
}
