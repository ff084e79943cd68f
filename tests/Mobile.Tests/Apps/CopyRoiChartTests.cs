/*
 * Covers three steps behind the copy app's ROI chart. Server time-weighted ROI values go through
 * the translator and RoiCalculator to become a ROI series. Each offered period gets its own start
 * date. A ROI request whose send fails must finish with no data. The last test runs synchronously:
 * the fake dispatcher runs the posted action at once, so the task can be checked without awaiting
 * it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Time;
using Mobile.Infrastructure.Copy.StrategyProviders.Rois;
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
            // The points are one day apart, 86,400,000 ms each. RoiCalculator's result is measured
            // from the first point, so the last value is (1.21 / 1.10 − 1) × 100 = 10.
            var timeWeighted = new long[] { 1000, 1550, 2100 }.Select((serverPercent, day) =>
                translator.ToDomain(new ProtoJMTWRoiByProvider { Timestamp = 86_400_000L * day, ProviderTimeWeightedRoi = serverPercent }));

            var rois = new RoiCalculator().CalculateRoi(timeWeighted).ToArray();

            // The first point is the baseline, so its ROI is zero; comparing to 6 decimal places
            // absorbs rounding in the conversion.
            Assert.Equal(0, rois[0].RoiValueInPercent, 6);
            Assert.Equal(10, rois[^1].RoiValueInPercent, 6);
        }

        [Fact]
        public void Each_period_the_overview_offers_starts_its_own_time_back()
        {
            // A fixed end keeps the calendar arithmetic the same on every run.
            var end = new DateTime(2026, 12, 14, 12, 0, 0);
            var calculator = new StrategyRoiPeriodDateCalculator();

            var starts = new RoiPeriodsListProvider().GetAll().Select(period => calculator.CalculateStartDate(end, period));

            // The expected order is the order GetAll returns; the last period has no start and
            // gives DateTime.MinValue.
            Assert.Equal(new[] { end.AddDays(-30), end.AddMonths(-3), end.AddMonths(-6), end.AddYears(-1), DateTime.MinValue }, starts);
        }

        [Fact]
        public void A_roi_request_whose_send_fails_completes_with_no_rois()
        {
            // The connection drops while the request goes out: the send throws.
            var communicator = Fake.Of<ICIdCommunicator>(("IsReady", true),
                ("SendRequestAsTask", (Func<object[], object>)(_ => throw new InvalidOperationException("Connection lost"))));
            // Runs the posted action inline on the caller's thread and returns a completed task.
            var dispatcher = Fake.Of<IMainThreadDispatcher>(("ExecuteAsync", (Func<object[], object>)(args =>
            {
                ((Action)args[0])();
                return Task.CompletedTask;
            })));
            // The service reads a server time from here; the period calculator then turns it into
            // the request's start date.
            var timeService = Fake.Of<ITimeService>(("IsReady", true), ("ServerUtcNow", (DateTime?)new DateTime(2026, 12, 14)));
            var service = new StrategyProviderTimeWeightedRoiRequestService(communicator, new StrategyProviderTimeWeightedRoiTranslator(),
                dispatcher, timeService, new StrategyRoiPeriodDateCalculator());

            var rois = service.LoadRoiAsync(Fake.Of<IStrategyProvider>(("Id", 7L)), StrategyRoiPeriod.ThirtyDays, PublicCancellationToken.None);

            // Reading Result on a faulted task would throw, so a null Result shows the failure
            // ended in a normal completion with no rois.
            Assert.True(rois.IsCompleted);
            Assert.Null(rois.Result);
        }
    }
}
