/*
 * Checks the chart period types through their extension methods against results worked out by
 * hand: moving a UTC time back to the start of its bar, value equality across period kinds, short
 * and long names, the time frame behind a period, and how far back the first load reaches. Each
 * test builds its periods directly, so the tests share no state and need no call order.
 */
using System;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.TrendBars;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class ChartFrameTests
    {
        [Fact]
        public void A_time_is_moved_to_the_start_of_its_bar()
        {
            // The sample time is Thursday 10:37:12 UTC, and each expected value below is worked
            // from it.
            var time = new DateTime(2024, 5, 16, 10, 37, 12, DateTimeKind.Utc);

            // 15-minute bars start at :00, :15, :30 and :45, so 10:37 falls back to 10:30. 4-hour
            // bars start at 0, 4, 8 and 12, so it falls back to 08:00. DateTime equality compares
            // ticks and not Kind, so the expected values can leave Kind unspecified.
            Assert.Equal(new DateTime(2024, 5, 16, 10, 30, 0), time.GetStartOfPeriodInUtc(new StandardTimeFramePeriod(TimeFrame.Minute15)));
            Assert.Equal(new DateTime(2024, 5, 16, 8, 0, 0), time.GetStartOfPeriodInUtc(new StandardTimeFramePeriod(TimeFrame.Hour4)));
            // Weeks start on Monday, so Thursday 16 May goes back to Monday 13 May at midnight,
            // here through a Heikin-Ashi period.
            Assert.Equal(new DateTime(2024, 5, 13), time.GetStartOfPeriodInUtc(new HeikinAshiTimeFramePeriod(TimeFrame.Weekly)));
            Assert.Equal(new DateTime(2024, 5, 1), time.GetStartOfPeriodInUtc(new StandardTimeFramePeriod(TimeFrame.Monthly)));
            // Tick bars have no fixed length in time, so the time comes back unchanged.
            Assert.Equal(time, time.GetStartOfPeriodInUtc(new TickFramePeriod(TickBarVolume.Ticks10)));
        }

        [Fact]
        public void Periods_are_equal_by_kind_and_value()
        {
            Assert.Equal(new StandardTimeFramePeriod(TimeFrame.Hour), new StandardTimeFramePeriod(TimeFrame.Hour));
            // The explicit type argument compares both periods as ChartFramePeriod. The same
            // TimeFrame with a different kind is not equal.
            Assert.NotEqual<ChartFramePeriod>(new StandardTimeFramePeriod(TimeFrame.Hour), new HeikinAshiTimeFramePeriod(TimeFrame.Hour));
            // Renko and range periods of the same size 5 still differ, here through the !=
            // operator.
            Assert.True(new RenkoFramePeriod(5) != new RangeFramePeriod(5));
        }

        [Fact]
        public void Names_and_loading_span_follow_the_period()
        {
            Assert.Equal("15m", new StandardTimeFramePeriod(TimeFrame.Minute15).ToShortName());
            Assert.Equal("4h", new StandardTimeFramePeriod(TimeFrame.Hour4).ToShortName());
            Assert.Equal("2 Days", new StandardTimeFramePeriod(TimeFrame.Day2).ToLongName());
            Assert.Equal(TimeFrame.Hour, new HeikinAshiTimeFramePeriod(TimeFrame.Hour).ToTimeFrameOrNull());
            Assert.Null(new TickFramePeriod(TickBarVolume.Ticks1).ToTimeFrameOrNull());
            // The loading span is the bar length times InitialBarsCount, and for Minute5 each bar
            // is 5 minutes.
            Assert.Equal(TimeSpan.FromMinutes(5 * ChartFramePeriodExtensions.InitialBarsCount), new StandardTimeFramePeriod(TimeFrame.Minute5).ToLoadingTimeSpan());
        }
    }
}
