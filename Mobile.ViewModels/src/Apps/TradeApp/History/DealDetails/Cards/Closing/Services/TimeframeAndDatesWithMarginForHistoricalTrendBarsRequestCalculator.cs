/*
 * Turns a deal's from/to dates into historical trend-bar request arguments. The public Calculate
 * picks a timeframe from the span length and a target bar count: 16 bars for spans under 10
 * minutes, otherwise 30. The private overload counts the bars the span already covers at that
 * timeframe and waits for server time. It then spreads the missing bars before fromDate and after
 * toDate, never putting more than half of them after toDate.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Extensions;
using Mobile.Domain.Time;
using Mobile.Domain.TrendBars;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services
{
    [Export(typeof(ITimeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator))]
    public class TimeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator : ITimeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator
    {
        private readonly ITimeService _timeService;

        public TimeframeAndDatesWithMarginForHistoricalTrendBarsRequestCalculator(ITimeService timeService)
        {
            _timeService = timeService;
        }

        /// <summary>
        /// Thresholds are checked from shortest to longest, so the first matching branch wins.
        /// Spans of 183 days or more fall through to monthly bars.
        /// </summary>
        public Task<GetHistoricalTrendBarsRequestArguments> Calculate(DateTime fromDate, DateTime toDate, IPublicCancellationToken token)
        {
            var timeSpan = toDate - fromDate;

            // With these thresholds, every branch except MN covers fewer bars than its target. For
            // example, a span just under 4.5 hours is at most 26 M10 bars.
            if (timeSpan < 10.Minutes())
            {
                return Calculate(barsCountToDownload: 16, TimeFrame.M1, fromDate, toDate, token);
            }
            
            if (timeSpan < 25.Minutes())
            {
                return Calculate(barsCountToDownload: 30, TimeFrame.M1, fromDate, toDate, token);
            }
            
            if (timeSpan < 2.Hours())
            {
                return Calculate(barsCountToDownload: 30, TimeFrame.M5, fromDate, toDate, token);
            }

            if (timeSpan < 4.Hours() + 30.Minutes())
            {
                return Calculate(barsCountToDownload: 30, TimeFrame.M10, fromDate, toDate, token);
            }

            if (timeSpan < 12.Hours())
            {
                return Calculate(barsCountToDownload: 30, TimeFrame.M30, fromDate, toDate, token);
            }

            if (timeSpan < TimeSpanBuilder.Day())
            {
                return Calculate(barsCountToDownload: 30, TimeFrame.H1, fromDate, toDate, token);
            }

            if (timeSpan < TimeSpanBuilder.Days(4))
            {
                return Calculate(barsCountToDownload: 30, TimeFrame.H4, fromDate, toDate, token);
            }

            if (timeSpan < TimeSpanBuilder.Days(14))
            {
                return Calculate(barsCountToDownload: 30, TimeFrame.H12, fromDate, toDate, token);
            }

            if (timeSpan < TimeSpanBuilder.Days(28))
            {
                return Calculate(barsCountToDownload: 30, TimeFrame.D1, fromDate, toDate, token);
            }

            if (timeSpan < TimeSpanBuilder.Days(56))
            {
                return Calculate(barsCountToDownload: 30, TimeFrame.D2, fromDate, toDate, token);
            }

            if (timeSpan < TimeSpanBuilder.Days(84))
            {
                return Calculate(barsCountToDownload: 30, TimeFrame.D3, fromDate, toDate, token);
            }

            if (timeSpan < TimeSpanBuilder.Days(183))
            {
                return Calculate(barsCountToDownload: 30, TimeFrame.W1, fromDate, toDate, token);
            }

            return Calculate(barsCountToDownload: 30, TimeFrame.MN, fromDate, toDate, token);
        }

        /// <summary>
        /// The cast binds before the division, so bar counts truncate. For example, 90 minutes at
        /// M5 gives 18 bars, and 59 minutes at H1 gives 0.
        /// </summary>
        private async Task<GetHistoricalTrendBarsRequestArguments> Calculate(int barsCountToDownload, TimeFrame timeFrame, DateTime fromDate, DateTime toDate, IPublicCancellationToken cancellationToken)
        {
            var timeSpan = toDate - fromDate;

            int barsCurrentCount;
            int stepInMinutes;

            switch (timeFrame)
            {
                case TimeFrame.M1:
                    barsCurrentCount = (int)timeSpan.TotalMinutes / 1;
                    stepInMinutes = 1;
                    break;
                case TimeFrame.M2:
                    barsCurrentCount = (int)timeSpan.TotalMinutes / 2;
                    stepInMinutes = 2;
                    break;
                case TimeFrame.M3:
                    barsCurrentCount = (int)timeSpan.TotalMinutes / 3;
                    stepInMinutes = 3;
                    break;
                case TimeFrame.M4:
                    barsCurrentCount = (int)timeSpan.TotalMinutes / 4;
                    stepInMinutes = 4;
                    break;
                case TimeFrame.M5:
                    barsCurrentCount = (int)timeSpan.TotalMinutes / 5;
                    stepInMinutes = 5;
                    break;
                case TimeFrame.M6:
                    barsCurrentCount = (int)timeSpan.TotalMinutes / 6;
                    stepInMinutes = 6;
                    break;
                case TimeFrame.M7:
                    barsCurrentCount = (int)timeSpan.TotalMinutes / 7;
                    stepInMinutes = 7;
                    break;
                case TimeFrame.M8:
                    barsCurrentCount = (int)timeSpan.TotalMinutes / 8;
                    stepInMinutes = 8;
                    break;
                case TimeFrame.M9:
                    barsCurrentCount = (int)timeSpan.TotalMinutes / 9;
                    stepInMinutes = 9;
                    break;
                case TimeFrame.M10:
                    barsCurrentCount = (int)timeSpan.TotalMinutes / 10;
                    stepInMinutes = 10;
                    break;
                case TimeFrame.M15:
                    barsCurrentCount = (int)timeSpan.TotalMinutes / 15;
                    stepInMinutes = 15;
                    break;
                case TimeFrame.M20:
                    barsCurrentCount = (int)timeSpan.TotalMinutes / 20;
                    stepInMinutes = 20;
                    break;
                case TimeFrame.M45:
                    barsCurrentCount = (int)timeSpan.TotalMinutes / 45;
                    stepInMinutes = 45;
                    break;
                case TimeFrame.M30:
                    barsCurrentCount = (int)timeSpan.TotalMinutes / 30;
                    stepInMinutes = 30;
                    break;
                case TimeFrame.H1:
                    barsCurrentCount = (int)timeSpan.TotalHours / 1;
                    stepInMinutes = 60;
                    break;
                case TimeFrame.H2:
                    barsCurrentCount = (int)timeSpan.TotalHours / 2;
                    stepInMinutes = 120;
                    break;
                case TimeFrame.H3:
                    barsCurrentCount = (int)timeSpan.TotalHours / 3;
                    stepInMinutes = 180;
                    break;
                case TimeFrame.H4:
                    barsCurrentCount = (int)timeSpan.TotalHours / 4;
                    stepInMinutes = 240;
                    break;
                case TimeFrame.H6:
                    barsCurrentCount = (int)timeSpan.TotalHours / 6;
                    stepInMinutes = 360;
                    break;
                case TimeFrame.H8:
                    barsCurrentCount = (int)timeSpan.TotalHours / 8;
                    stepInMinutes = 480;
                    break;
                case TimeFrame.H12:
                    barsCurrentCount = (int)timeSpan.TotalHours / 12;
                    stepInMinutes = 720;
                    break;
                case TimeFrame.D1:
                    barsCurrentCount = (int)timeSpan.TotalDays / 1;
                    stepInMinutes = 1440;
                    break;
                case TimeFrame.D2:
                    barsCurrentCount = (int)timeSpan.TotalDays / 2;
                    stepInMinutes = 2880;
                    break;
                case TimeFrame.D3:
                    barsCurrentCount = (int)timeSpan.TotalDays / 3;
                    stepInMinutes = 4320;
                    break;
                case TimeFrame.W1:
                    barsCurrentCount = (int)timeSpan.TotalDays / 7;
                    stepInMinutes = 10080;
                    break;
                case TimeFrame.MN:
                    // Months count as 30 days here, which matches the step of 43200 minutes (30 ×
                    // 1440).
                    barsCurrentCount = (int)(timeSpan.TotalDays / 30);
                    stepInMinutes = 43200;
                    break;
                default:
                    // Reached for any timeframe value that has no case above.
                    throw new ArgumentOutOfRangeException(nameof(timeFrame), timeFrame, null);
            }

            // Number of extra bars needed to reach the target. For example, 30 − 18 = 12 in the M5
            // case.
            var barsToAdd = barsCountToDownload - barsCurrentCount;

            // Server time must be ready before ServerUtcNow is read on the next line.
            await _timeService.ReadyAsync(cancellationToken);

            // Counts the whole bars between toDate and the current server time. Only that many
            // bars can be added after toDate.
            var endOffset = (int)(_timeService.ServerUtcNow.Value - toDate).TotalMinutes / stepInMinutes;

            // Integer division puts the extra bar of an odd count at the start. For example, when
            // barsToAdd is 13, the end cap is 6 and the start offset is 7.
            if (endOffset > barsToAdd / 2)
            {
                endOffset = barsToAdd / 2;
            }

            // Whatever is not placed after toDate goes before fromDate, so start plus end always
            // equals barsToAdd.
            var startOffset = barsToAdd - endOffset;

            // Example: a 90-minute M5 span with server time 10 minutes after toDate gives
            // endOffset 2 and startOffset 10. The range then becomes fromDate − 50 min to toDate +
            // 10 min.
            var from = fromDate - TimeSpan.FromMinutes(startOffset * stepInMinutes);
            var to = toDate + TimeSpan.FromMinutes(endOffset * stepInMinutes);

            // The count limit is the target bar count, not the number of bars actually covered by
            // the widened range.
            return new GetHistoricalTrendBarsRequestArguments(timeFrame, from, to, barsCountToDownload);
        }
    }
}
