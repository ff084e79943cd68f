/*
 * Checks chart data paths through their real classes, with fakes for their inputs. Bars saved
 * through the file cache load back with their values and UTC times. Locally saved charts of the
 * signed-in user survive the settings service's start. Merging server bars onto cached ones keeps
 * an overlapping bar once, and a Renko aggregator turns a one-brick drop into a down brick. Only
 * the first test touches disk, in a folder of its own.
 */
using System;
using System.IO;
using System.Threading;
using Common.Domain.Basic;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Infrastructure.Server.ChartSource.Cache;
using Mobile.Domain.TrendBars;
using Mobile.Tests.Apps;
using Xunit;

namespace Mobile.Tests.Chart
{
    /// <summary>A chart's bars kept between starts in the file cache.</summary>
    public class ChartCacheTests
    {
        [Fact]
        public void BarsSavedToTheFileCacheLoadBack()
        {
            // A fresh folder name per run keeps this test's cache file apart from any other run's;
            // the folder is removed at the end.
            var folder = Path.Combine(Path.GetTempPath(), "chart-cache-" + Guid.NewGuid().ToString("N"));
            // The fake path provider answers GetSymbolFolderPath with that folder, so the cache
            // reads and writes there.
            var cache = new ChartSourceFileCacheProvider(Fake.Of<IChartSourceFileCachePathProvider>(("GetSymbolFolderPath", folder)));
            var bars = new TrendBarsSourceData(2);
            bars.Add(new DateTimeKey(new DateTime(2026, 12, 14, 9, 0, 0, DateTimeKind.Utc), 0), 1.0850, 1.0870, 1.0840, 1.0860, 120);
            bars.Add(new DateTimeKey(new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc), 1), 1.0860, 1.0880, 1.0855, 1.0875, 80);
            var period = new StandardTimeFramePeriod(TimeFrame.Hour);

            // SaveAsync isn't awaited, so the write may finish after the next bar is added to the
            // same object.
            cache.SaveAsync("EURUSD", period, bars);
            // The chart source adds its live bar right after it saves the loaded bars; the file keeps the bars as saved.
            bars.Add(new DateTimeKey(new DateTime(2026, 12, 14, 11, 0, 0, DateTimeKind.Utc), 2), 1.0875, 1.0877, 1.0874, 1.0876, 3);

            TrendBarsSourceData loaded = null;
            // Polls Load every 100 ms for up to 5 seconds; a null result, or one that isn't
            // TrendBarsSourceData, counts as not written yet.
            for (var waited = 0; waited < 5000 && loaded == null; waited += 100)
            {
                Thread.Sleep(100);
                loaded = cache.Load("EURUSD", period) as TrendBarsSourceData;
            }

            Assert.NotNull(loaded);
            // Two bars, not three: the bar added after SaveAsync is not in the file.
            Assert.Equal(2, loaded.Count);
            Assert.Equal(bars.GetOpenTimeByIndex(1), loaded.GetOpenTimeByIndex(1));
            // DateTime equality ignores Kind, so the assert above can't catch a time loaded as
            // Local or Unspecified; this one checks Kind directly.
            Assert.Equal(DateTimeKind.Utc, loaded.OpenTime[1].Kind);
            Assert.Equal(new[] { bars.Open[1], bars.High[1], bars.Low[1], bars.Close[1], bars.Volume[1] },
                         new[] { loaded.Open[1], loaded.High[1], loaded.Low[1], loaded.Close[1], loaded.Volume[1] });
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheSavedChartsOfAUserSignedInBeforeTheChartSettingsStartAreKept()
        {
            // The chart repository reads which charts are saved locally, and when, from these settings.
            var saved = new Mobile.Infrastructure.Persistence.ChartSettingsServicePerPellaroMemento();
            // Key 42 is the id the fake signed-in user reports below, so the service finds these
            // settings for that user.
            saved.Items[42] = new Mobile.ViewModels.Persistence.Mementoes.ChartSettingsServiceMemento();
            saved.Items[42].LocalCharts["abc"] = new DateTime(2026, 12, 14, 9, 0, 0, DateTimeKind.Utc);
            var user = Fake.Of<Mobile.Domain.Connection.ICIdMainConnectionStatusProvider>(("LoggedInUser", Fake.Of<Mobile.Domain.CId.Account.ICIdUserProfile>(("UserId", 42L))));

            var settings = new Mobile.Infrastructure.Chart.Settings.ChartSettingsPersistenceService(null, saved,
                new Mobile.Domain.Async.SingularAsyncOperationFactory((name, callback) => new Mobile.Domain.Async.SingularAsyncOperation(name, callback, new Core.Tools.Cancellation.PrivateCancellationTokenFactory())),
                user, null);

            Assert.Equal(new[] { "abc" }, settings.LocalCharts.Keys);
        }

        [Fact]
        public void ALoadFromTheCachesLastBarHoldsThatBarOnce()
        {
            // The chart source asks the server from the cache's last bar, which comes again, now closed.
            var at = new DateTime(2026, 12, 14, 9, 0, 0, DateTimeKind.Utc);
            // Cached bars at the start time and one minute later, closing at 1.0850 and 1.0855.
            var cached = new TrendBarsSourceData(new[] { TrendBarFactory.Create(at, 1.0850, 1), TrendBarFactory.Create(at.AddMinutes(1), 1.0855, 1) });

            // The server list begins at the cache's last minute with a new close of 1.0858, then
            // adds the minute after it.
            var built = Mobile.Infrastructure.Server.ChartSource.ServerTimeBars.TrendBarsService.Build(
                new[] { TrendBarFactory.Create(at.AddMinutes(1), 1.0858, 2), TrendBarFactory.Create(at.AddMinutes(2), 1.0860, 1) }, cached);

            // Three closes, not four: the server's 1.0858 takes the shared minute's place of the
            // cached 1.0855, between 1.0850 before and 1.0860 after.
            Assert.Equal(new[] { 1.0850, 1.0858, 1.0860 }, built.Close);
        }

        [Fact]
        public void ARenkoBidFallingOntoTheNextLowerEdgeBuildsADownBrick()
        {
            // R10 on EURUSD: bricks of 0.0010, the first quote makes the band 1.1000 to 1.1010.
            var at = new DateTime(2026, 12, 14, 9, 0, 0, DateTimeKind.Utc);
            var renko = new Mobile.Infrastructure.Server.ChartSource.RenkoBars.RenkoBarAggregator(
                Fake.Of<Mobile.Domain.Symbols.ISymbol>(("DigitsInfo", new Mobile.Domain.Symbols.DigitsInfo(5, 4))), new RenkoFramePeriod(10), new ChartQuote(at, 1.1000, null, true));

            // 1.0990 is exactly the next lower edge, one 0.0010 brick under the band's 1.1000
            // bottom, so it closes a brick downward.
            renko.Apply(new ChartQuote(at.AddSeconds(1), 1.0990, null, true));

            Assert.Equal(new[] { 1.0990 }, renko.Flush(false).Result.Close);
        }
    }
}
