/*
 * Shows one trading holiday of a symbol: its name, its start and end times converted once to the
 * user's time zone, and a live IsHappeningNow flag. The flag is recalculated every second through
 * the clock service's second-passed event, and again whenever the user time service's readiness
 * changes. Dispose detaches from both sources.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.TradingSessions;
using Mobile.Domain.Time;
using Mobile.Domain.User;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Symbols.Info
{
    [Export(InstanceKind.Empty, typeof(ISymbolHolidayViewModel))]
    public class SymbolHolidayViewModel : ViewModel, ISymbolHolidayViewModel, IDisposable, ISecondPassedEventListener
    {
        readonly IActiveStateClockService _activeStateClockService;
        readonly ICalculatedField<bool> _isHappeningNowField;
        readonly IUserTimeService _userTimeService;

        public SymbolHolidayViewModel(ISymbol symbol, ISymbolHoliday holiday, IActiveStateClockService activeStateClockService,
            IUserTimeService userTimeService)
        {
            _activeStateClockService = activeStateClockService;
            _userTimeService = userTimeService;
            Name = holiday.Name;
            // Dates are formatted once, at construction, as day, abbreviated month and 24-hour
            // time, for example 25 Dec 14:30. They do not follow any later change to the user's
            // time zone.
            StartDateInUserTimeZone = _userTimeService.UtcToUserTime(holiday.StartTime)
                                                      .ToString("d MMM HH:mm");
            EndDateInUserTimeZone = _userTimeService.UtcToUserTime(holiday.EndTime)
                                                    .ToString("d MMM HH:mm");

            _isHappeningNowField = this.CreateCalculatedField("IsHappeningNow", () =>
            {
                // Until user time is ready, the flag reports false instead of querying server
                // time.
                if (_userTimeService.IsNotReady())
                    return false;

                // Server time is requested in UTC, and the holiday check uses its UTC value; when
                // no server time is available, the result is false.
                var serverTimeInEst = userTimeService.GetServerNowInTimeZone(TimeZoneInfo.Utc);
                return serverTimeInEst.HasValue && holiday.TakesPlaceAt(serverTimeInEst.Value.DateTimeInUtc);
            });

            // Refresh is subscribed as a method group from the same field, so the equal delegate
            // built in Dispose detaches it.
            _userTimeService.IsReadyChanged += _isHappeningNowField.Refresh;
            _activeStateClockService.SecondPassedEvent.AddListener(this, true);
        }

        public string Name { get; }
        public string StartDateInUserTimeZone { get; }
        public string EndDateInUserTimeZone { get; }
        public bool IsHappeningNow => _isHappeningNowField.Value;

        public void OnSecondPassed()
        {
            _isHappeningNowField.Refresh();
        }

        public void Dispose()
        {
            _activeStateClockService.SecondPassedEvent.RemoveListener(this);
            _userTimeService.IsReadyChanged -= _isHappeningNowField.Refresh;
        }
    }
}
