using System;
using System.Linq;
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Roi;
using Mobile.Infrastructure.Server.Copy;
using Mobile.Infrastructure.Translators;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Xunit;

namespace Mobile.Tests.Apps
{
    public class CopyRoiChartTests
    {
        [Fact]
        public void The_roi_series_of_a_time_weighted_series_in_percent_ends_at_its_roi()
        {
            // 10% then 21% since the start: 10% earned over the series.
            var translator = new StrategyProviderTimeWeightedRoiTranslator();
            var timeWeighted = new long[] { 1000, 1550, 2100 }.Select((serverPercent, day) =>
                translator.ToDomain(new ProtoJMTWRoiByProvider { Timestamp = 86_400_000L * day, ProviderTimeWeightedRoi = serverPercent }));

            var rois = new RoiCalculator().CalculateRoi(timeWeighted).ToArray();

            Assert.Equal(0, rois[0].RoiValueInPercent, 6);
            Assert.Equal(10, rois[^1].RoiValueInPercent, 6);
        }

        [Fact]
        public void Each_period_the_overview_offers_starts_its_own_time_back()
        {
            var end = new DateTime(2026, 12, 14, 12, 0, 0);
            var calculator = new StrategyRoiPeriodDateCalculator();

            var starts = new RoiPeriodsListProvider().GetAll().Select(period => calculator.CalculateStartDate(end, period));

            Assert.Equal(new[] { end.AddDays(-30), end.AddMonths(-3), end.AddMonths(-6), end.AddYears(-1), DateTime.MinValue }, starts);
        }
    }
}
