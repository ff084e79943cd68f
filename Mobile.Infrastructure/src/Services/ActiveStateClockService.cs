/*
 * Raises a tick once per second and, on the same tick, checks whether the server's UTC date has
 * moved on. A timer from the factory calls OnClockAdvanced each second. That method first notifies
 * the second-passed listeners and the SecondPassed event, then compares the stored date with the
 * current server date. If they differ, it stores the new date and raises DateChanged and then the
 * date-changed listeners. Dispose detaches the callback and disposes the timer.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Time;
using Mobile.Domain.Timers;

namespace Mobile.Infrastructure.Services
{
    [Export(typeof(IActiveStateClockService), typeof(ActiveStateClockService))]
    public class ActiveStateClockService : IActiveStateClockService, IDisposable
    {
        private readonly Event<IDateChangedEventListener> _dateChangedEvent;
        private readonly Event<ISecondPassedEventListener> _secondPassedEvent;
        private readonly IActiveStateMainThreadTimer _timer;
        private readonly ITimeService _timeService;
        private DateTime? _currentDate;

        public ActiveStateClockService(IActiveStateMainThreadTimerFactory timerFactory, ITimeService timeService)
        {
            _timeService = timeService;

            // This is null while the server time is unknown. Nullable comparison treats null and
            // any date as different, so the first tick that sees a server time counts as a date
            // change.
            _currentDate = _timeService.ServerUtcNow?.Date;

            _secondPassedEvent = new Event<ISecondPassedEventListener>();
            _dateChangedEvent = new Event<IDateChangedEventListener>();

            // The interval is one second and OnClockAdvanced is the tick callback, which Dispose
            // later removes from the timer's Tick.
            _timer = timerFactory.CreateActiveStateMainThreadTimer(OnClockAdvanced, 1.Second());
        }

        public IEvent<IDateChangedEventListener> DateChangedEvent => _dateChangedEvent;

        public event Action SecondPassed;
        public event Action DateChanged;
        public IEvent<ISecondPassedEventListener> SecondPassedEvent => _secondPassedEvent;

        private void OnClockAdvanced()
        {
            _secondPassedEvent.ForEachListener(listener => listener.OnSecondPassed());
            SecondPassed.Raise();

            if (_currentDate != _timeService.ServerUtcNow?.Date)
            {
                _currentDate = _timeService.ServerUtcNow?.Date;
                DateChanged.Raise();
                _dateChangedEvent.ForEachListener(listener => listener.OnDateChanged());
            }
        }

        public void Dispose()
        {
            _timer.Tick -= OnClockAdvanced;
            _timer.Dispose();
        }
    }
}
