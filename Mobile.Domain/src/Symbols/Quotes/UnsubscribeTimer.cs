/*
 * A main-thread timer that waits the delay from IUnsubscriptionDelayService, then raises Tick with
 * the value it was built for. It stops itself right after, so Tick fires at most once. Calling
 * Stop earlier unhooks and disposes the timer, so no tick is raised.
 */
using System;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;

namespace Mobile.Domain.Symbols.Quotes
{
    public class UnsubscribeTimer<T> : IUnsubscribeTimer<T>
    {
        private readonly T _symbol;
        private readonly IPowerConsumingMainThreadTimer _timer;
        
        public event Action<T> Tick;
        
        public UnsubscribeTimer(T symbol, IPowerConsumingMainThreadTimerFactory timerFactory, IUnsubscriptionDelayService unsubscriptionDelayService)
        {
            _symbol = symbol;
            _timer = timerFactory.Create(OnTick, unsubscriptionDelayService.Delay, true, TimerPriority.Future, ScheduleMode.BeforeTickCompletedFromStart); 
        }

        public void Stop()
        {
	        if (_timer == null)
		        return;
	        
	        _timer.Tick -= OnTick;
	        _timer?.Dispose();
        }
        
        private void OnTick()
        {
            Tick.Raise(_symbol);
            Stop();
        }
    }
}
