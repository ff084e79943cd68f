/*
 * Produces the relative time label for one blotter item. The text is recalculated through
 * Invalidate when the timer ticks or a listener callback fires. CalculateValue returns an empty
 * string until both server UTC time and user time are available. It shows a countdown for items
 * still in the future and a passed-time phrase otherwise. The server UTC time measures the elapsed
 * span, while user-shifted dates decide "yesterday" and whether the year is shown.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Localization;
using Mobile.Domain.Time;
using Mobile.Domain.Timers;
using Mobile.Domain.User;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.Blotter.ValueSources
{
  public class BlotterTimeValueSource : ValueSourcePerDependency<string>,
                                        IUserTimeOffsetChangedEventListener,
                                        IIsReadyChangedListener,
                                        ICurrentCultureChangedListener
  {
    private readonly ICurrentCultureService _currentCultureService;
    private readonly IBlotterItem _item;
    private readonly IShortMonthFormatService _shortMonthFormatService;
    private readonly IActiveStateMainThreadTimer _timer;
    private readonly IUserTimeService _timeService;

    /// <summary>
    /// The text is rebuilt each minute, and when the time service gets ready, the user's time
    /// offset changes or the culture changes.
    /// </summary>
    public BlotterTimeValueSource(IBlotterItem item, IUserTimeService timeService, IShortMonthFormatService shortMonthFormatService,
                                  IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory,
                                  ICurrentCultureService currentCultureService)
    {
      _item = item;
      _timeService = timeService;
      _shortMonthFormatService = shortMonthFormatService;
      _currentCultureService = currentCultureService;

      _timer = activeStateMainThreadTimerFactory.Create();
      // A one-minute interval matches the finest unit the text shows.
      _timer.Interval = TimeSpan.FromMinutes(1);
      _timer.Tick += Invalidate;
      _timer.Start();
      _timeService.IsReadyChangedEvent.AddListener(this);
      _timeService.TimeOffsetChanged += OnUserTimeOffsetChanged;
      _currentCultureService.CurrentCultureChangedEvent.AddListener(this);
    }

    public override void Dispose()
    {
      // Detaching Tick before disposing the timer stops a late tick from invalidating a disposed
      // source.
      _timer.Tick -= Invalidate;
      _timer.Dispose();
      _timeService.IsReadyChangedEvent.RemoveListener(this);
      _timeService.TimeOffsetChanged -= OnUserTimeOffsetChanged;
      _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
      base.Dispose();
    }

    public void OnCurrentCultureChanged()
    {
      Invalidate();
    }

    public void OnIsReadyChanged(IReadyStatusProvider sender)
    {
      // Only a change to the ready state triggers a rebuild.
      if (_timeService.IsReady)
      {
        Invalidate();
      }
    }

    public void OnUserTimeOffsetChanged()
    {
      Invalidate();
    }

    protected override string CalculateValue()
    {
      var serverNow = _timeService.ServerUtcNow;
      var userNow = _timeService.UserNow;

      if (!userNow.HasValue || !serverNow.HasValue)
      {
        return string.Empty;
      }

      // This keeps the full server UTC timestamp, while userToday keeps only the user's calendar
      // date.
      var serverUtcToday = serverNow.Value;
      var userToday = userNow.Value.Date;

      // An item time later than server time gives a countdown instead of a passed time.
      if (serverUtcToday < _item.UtcItemTime)
      {
        return FormatLeftTime(_item.UtcItemTime - serverUtcToday);
      }

      var passedTime = serverUtcToday - _item.UtcItemTime;
      var itemTimeInUserTimeShift = _timeService.UtcToUserTime(_item.UtcItemTime);
      return FormatPassedTime(passedTime, userToday, itemTimeInUserTimeShift);
    }

    private static string FormatLeftTime(TimeSpan leftTime)
    {
      // Minutes are truncated. A gap of 0.5 minutes gives 0 and the less-than-one-minute text, and
      // 5.9 minutes passes 5.
      var passedMinutes = (int)leftTime.TotalMinutes;
      if (passedMinutes < 1)
      {
        return MobileStrings.InLessThanOneMin;
      }

      return string.Format(MobileStrings.In_0_Mins, passedMinutes);
    }

    private string FormatPassedTime(TimeSpan passedTime, DateTime userDate, DateTime itemTimeInUserTimeShift)
    {
      // Branch order matters. The yesterday check comes before the one-hour and under-24-hours
      // checks. So an item from 23:30 the previous user day, seen at 00:30, is 60 minutes old but
      // gets the yesterday format.
      if (passedTime.TotalMinutes <= 1)
      {
        return MobileStrings.JustNow;
      }
      if (passedTime.TotalHours < 1)
      {
        // A value of 59.9 minutes is truncated to 59.
        return string.Format(MobileStrings._0_MinsPassed, (int)passedTime.TotalMinutes);
      }

      var itemUserDate = itemTimeInUserTimeShift.Date;
      if (userDate == itemUserDate.AddDays(1))
      {
        return FormatYesterdayTime(itemTimeInUserTimeShift);
      }
      if (passedTime.TotalHours < 2)
      {
        return MobileStrings.OneHourPassed;
      }
      // Hours are truncated, so 5.5 hours shows as 5. Items 24 hours or older fall through to
      // month and day, with the year added only when the item's user year differs from the current
      // one.
      if (passedTime.TotalHours < 24)
      {
        return FormatTodayTime(passedTime);
      }
      if (userDate.Year == itemUserDate.Year)
      {
        return FormatThisYearTime(itemTimeInUserTimeShift);
      }
      return FormatTimeWithYear(itemTimeInUserTimeShift);
    }

    private string FormatTimeWithYear(DateTime itemTimeInUserTimeShift)
    {
      return string.Format(MobileStrings.BlotterTimeWithYear,
          itemTimeInUserTimeShift.Day.ToString(),
          _shortMonthFormatService.Format(itemTimeInUserTimeShift.Month),
          itemTimeInUserTimeShift.Year,
          itemTimeInUserTimeShift.ToString("HH\\:mm"),
          _timeService.UserTimeOffset.GetShortOffsetName());
    }

    private string FormatThisYearTime(DateTime itemTimeInUserTimeShift)
    {
      return string.Format(MobileStrings.BlotterThisYearTime,
         _shortMonthFormatService.Format(itemTimeInUserTimeShift.Month),
         itemTimeInUserTimeShift.Day,
         itemTimeInUserTimeShift.ToString("HH\\:mm"),
         _timeService.UserTimeOffset.GetShortOffsetName());
    }

    private static string FormatTodayTime(TimeSpan passedTime)
    {
      return string.Format(MobileStrings._0_HoursPassed, (int)passedTime.TotalHours);
    }

    private string FormatYesterdayTime(DateTime itemTimeInUserTimeShift)
    {
      return string.Format(MobileStrings.YersterdayAt_0_1,
        itemTimeInUserTimeShift.ToString("HH\\:mm"),
        _timeService.UserTimeOffset.GetShortOffsetName());
    }
  }
}
