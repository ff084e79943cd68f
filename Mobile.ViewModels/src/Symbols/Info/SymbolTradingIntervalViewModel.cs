/*
 * Presents one trading-session interval of a symbol: start and end day and time in the user's time
 * zone, a countdown comment, and two highlight flags. The interval's DateTimes come from the
 * trading sessions calculator, are converted to user time, cached in two fields, and exposed
 * through calculated fields that recompute only when refreshed. Every clock second refreshes the
 * comment and the indicator flag. A time-offset or readiness change recomputes the cached times
 * and refreshes every field. While the calculator is not ready, the flags are false and the
 * comment is empty.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.TradingSessions;
using Mobile.Domain.Time;
using Mobile.Domain.User;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Symbols.Info
{
    [Export(InstanceKind.PerCall, typeof(ISymbolTradingIntervalViewModel))]
    public class SymbolTradingIntervalViewModel : ViewModel, ISymbolTradingIntervalViewModel, IDisposable
    {
        private readonly IActiveStateClockService _activeStateClockService;
        private readonly ICalculatedField<string> _comment;
        private readonly ICalculatedField<DayOfWeek> _dayOfWeekFrom;
        private readonly ICalculatedField<DayOfWeek> _dayOfWeekTo;
        private readonly ICalculatedField<bool> _isBoldFontInterval;
        private readonly ICalculatedField<bool> _isIndicatedInterval;
        private readonly ISymbol _symbol;
        private readonly ICalculatedField<TimeSpan> _timeSpanFrom;
        private readonly ICalculatedField<TimeSpan> _timeSpanTo;
        private readonly ISymbolTradingInterval _tradingInterval;
        private readonly ITradingSessionsCalculator _tradingSessionsCalculator;
        private readonly IUserTimeService _userTimeService;

        /// <summary>
        /// Stays at default(DateTime) until the calculator is first ready, which shows as Monday at
        /// 00:00:00.
        /// </summary>
        private DateTime _tradingTimeFrom;
        private DateTime _tradingTimeTo;

        public SymbolTradingIntervalViewModel(ISymbol symbol, ISymbolTradingInterval tradingInterval,
            ITradingSessionsCalculator tradingSessionsCalculator, IUserTimeService userTimeService,
            IActiveStateClockService activeStateClockService)
        {
            _symbol = symbol;
            _tradingInterval = tradingInterval;
            _tradingSessionsCalculator = tradingSessionsCalculator;
            _userTimeService = userTimeService;
            _activeStateClockService = activeStateClockService;

            // Fills the cached times before the calculated fields are created, so their first
            // values reflect the interval when the calculator is already ready.
            UpdateTradingTime();

            _dayOfWeekFrom = CalculatedFields.CreateCalculatedField(this, nameof(DayOfWeekFrom),
                () => _tradingTimeFrom.DayOfWeek);
            _timeSpanFrom = CalculatedFields.CreateCalculatedField(this, nameof(TimeSpanFrom),
                () => _tradingTimeFrom.TimeOfDay);
            _dayOfWeekTo = CalculatedFields.CreateCalculatedField(this, nameof(DayOfWeekTo),
                () => _tradingTimeTo.DayOfWeek);
            _timeSpanTo = CalculatedFields.CreateCalculatedField(this, nameof(TimeSpanTo), () => _tradingTimeTo.TimeOfDay);
            _comment = CalculatedFields.CreateCalculatedField(this, nameof(Comment), GetSymbolComment);
            _isIndicatedInterval = CalculatedFields.CreateCalculatedField(this, nameof(IsIndicatedInterval),
                GetIsCurrentSymbol);
            _isBoldFontInterval = CalculatedFields.CreateCalculatedField(this, nameof(IsBoldFontInterval),
                GetIsBoldInterval);

            // The per-second tick refreshes only the countdown-dependent fields. Day and time
            // values do not change with the clock.
            activeStateClockService.SecondPassed += RaiseTimeChanged;
            userTimeService.TimeOffsetChanged += RaiseTimeOffsetChanged;
            // A readiness change reuses the offset handler because both need the interval times
            // recomputed and every field refreshed.
            tradingSessionsCalculator.IsReadyChanged += RaiseTimeOffsetChanged;
        }

        public DayOfWeek DayOfWeekFrom => _dayOfWeekFrom.Value;
        public TimeSpan TimeSpanFrom => _timeSpanFrom.Value;

        public DayOfWeek DayOfWeekTo => _dayOfWeekTo.Value;
        public TimeSpan TimeSpanTo => _timeSpanTo.Value;
        public string Comment => _comment.Value;
        public bool IsIndicatedInterval => _isIndicatedInterval.Value;
        public bool IsBoldFontInterval => _isBoldFontInterval.Value;

        /// <summary>
        /// Recomputes first, then refreshes the four day/time fields so they read the new cached
        /// values.
        /// </summary>
        private void UpdateTradingIntervals()
        {
            UpdateTradingTime();

            _dayOfWeekFrom.Refresh();
            _timeSpanFrom.Refresh();
            _dayOfWeekTo.Refresh();
            _timeSpanTo.Refresh();
        }

        private void UpdateTradingTime()
        {
            // When the calculator is not ready, the previously cached times are kept unchanged.
            if (!_tradingSessionsCalculator.IsReady) return;

            var dateTimeInterval = _tradingSessionsCalculator.GetSymbolTradingIntervalDateTimes(_symbol, _tradingInterval);
            _tradingTimeFrom = _userTimeService.ConvertToUserTime(dateTimeInterval.StartTime);
            _tradingTimeTo = _userTimeService.ConvertToUserTime(dateTimeInterval.EndTime);
        }

        private bool GetIsBoldInterval()
        {
            if (!_tradingSessionsCalculator.IsReady) return false;

            // && binds tighter than ||, so the interval is bold when it is the current one, or
            // when it is the next to open while the market is closed.
            return _tradingSessionsCalculator.IsCurrentTradingIntervalForNow(_symbol, _tradingInterval)
                   || _tradingSessionsCalculator.IsNextOpenTradingIntervalForNow(_symbol, _tradingInterval)
                   && !_tradingSessionsCalculator.IsMarketOpenNow(_symbol);
        }

        private void RaiseTimeOffsetChanged()
        {
            UpdateTradingIntervals();
            RaiseTimeChanged();
            // The bold flag is refreshed only here, on offset or readiness changes, not on every
            // second.
            _isBoldFontInterval.Refresh();
        }

        /// <summary>
        /// Called each second, and also from the offset handler after the cached times are updated.
        /// </summary>
        private void RaiseTimeChanged()
        {
            _isIndicatedInterval.Refresh();
            _comment.Refresh();
        }

        private string GetSymbolComment()
        {
            // The comment has up to two lines, "closes in" for the current interval and then
            // "opens in" for the next open interval.
            var comment = string.Empty;
            if (!_tradingSessionsCalculator.IsReady) return comment;

            var isCurrentTradingIntervalForNow = _tradingSessionsCalculator.IsCurrentTradingIntervalForNow(_symbol, _tradingInterval);
            if (isCurrentTradingIntervalForNow)
            {
                comment += string.Format(MobileStrings.ClosesIn_0,
                    FormatTimespan(_tradingSessionsCalculator.GetTimeTillCurrentSessionClosing(_symbol)));
            }

            // An interval that is not the next to open keeps only the closing line, or an empty
            // string.
            if (!_tradingSessionsCalculator.IsNextOpenTradingIntervalForNow(_symbol, _tradingInterval)) return comment;

            if (isCurrentTradingIntervalForNow)
            {
                // The line break is added only when both lines are present.
                comment += Environment.NewLine;
            }

            var timeTillNextSession = _tradingSessionsCalculator.GetTimeTillNextSession(_symbol);
            // Countdowns of 100 hours or more are capped as text. For example, 120 hours shows ">
            // 99:59:59", which keeps the hour part to two digits. The closing countdown has no
            // such cap.
            var nextSessionTime = timeTillNextSession >= 100.Hours() ? "> 99:59:59" : FormatTimespan(timeTillNextSession);
            comment += string.Format(MobileStrings.OpensIn_0, nextSessionTime);
            return comment;
        }

        private static string FormatTimespan(TimeSpan timespan)
        {
            // Whole days fold into the hour count. For example, 1 day 2 h 3 min 4 s gives
            // TotalHours 26.05…, truncated to 26, so the text is "26:03:04".
            return $"{timespan.TotalHours.TruncateToInt():00}:{timespan.Minutes:00}:{timespan.Seconds:00}";
        }

        /// <summary>
        /// Marks the interval only while it is the current trading interval, and false until the
        /// calculator is ready.
        /// </summary>
        private bool GetIsCurrentSymbol()
        {
            if (!_tradingSessionsCalculator.IsReady) return false;
            return _tradingSessionsCalculator.IsCurrentTradingIntervalForNow(_symbol, _tradingInterval);
        }

        /// <summary>
        /// Unsubscribes from all three sources so the clock and services stop refreshing this view
        /// model.
        /// </summary>
        public void Dispose()
        {
            _activeStateClockService.SecondPassed -= RaiseTimeChanged;
            _userTimeService.TimeOffsetChanged -= RaiseTimeOffsetChanged;
            _tradingSessionsCalculator.IsReadyChanged -= RaiseTimeOffsetChanged;
        }
    }
}
