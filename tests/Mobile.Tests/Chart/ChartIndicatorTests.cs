using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Application;
using Core.Tools.Threading;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Infrastructure.Chart;
using Mobile.Tests.Apps;
using Mobile.Tests.Droid;
using Mobile.Tests.Views;
using Mobile.ViewModels.Chart.IndicatorList.Parameters;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Xunit;

namespace Mobile.Tests.Chart
{
    /// <summary>
    /// A chart's indicators: saved with its layout to its JSON file and loaded at the next start, as the started app's chart
    /// contexts read it; a number parameter edited in its field, as the indicator list makes the editor.
    /// </summary>
    [Collection("Droid start")]
    public class ChartIndicatorTests
    {
        private readonly DroidStartFixture _start;

        public ChartIndicatorTests(DroidStartFixture start)
        {
            _start = start;
        }

        [Fact]
        public void AnIndicatorSavedWithTheLayoutIsOnTheChartAfterItIsLoaded()
        {
            Assert.True(_start.MainContainerBuilt);
            var serialization = Resolver.Instance.Resolve<IChartSerializationService>();
            var sma = Resolver.Instance.Resolve<IIndicatorRegistry>().IndicatorMetadatas.Single(m => m.Type.Name == "SimpleMovingAverage");
            // An SMA as the chart adds it, its period then set to 20 as its parameter's field sets it.
            var indicator = Resolver.Instance.Resolve<IDefaultIndicatorJsonFactory>().Create("sma", sma);
            indicator.Data.PanelId = "main";
            indicator.Parameters["periods"] = 20;
            var layout = new ChartJson
            {
                ChartPanels = new List<ChartPanelJson> { new ChartPanelJson { PanelId = "main", Order = 1, IsMainChartPanel = true, Mobile = new ChartPanelMobileJson { Size = 1 } } },
                Indicators = new List<IndicatorJson> { indicator }
            };

            var loaded = serialization.Deserialize(serialization.Serialize(layout));

            // The main thread's indicators are read from the layout before the chart's UI-thread copy is made.
            var context = ScreenHost.OnMainThread(() => Task.FromResult(Resolver.Instance.Resolve<IChartJsonContextFactory>().Create("layout-test", loaded, null)));
            ScreenHost.OnMainThread(() => Task.FromResult(context.MainThreadIndicatorService));
            var onChart = _start.OnUIThread(() => context.UIThreadIndicatorService.OnChartIndicators);
            var shown = _start.WaitFor(() => onChart.FirstOrDefault());
            Assert.NotNull(shown);
            Assert.Equal(20L, _start.OnUIThread(() => shown.ParameterValues["periods"]));
        }

        [Fact]
        public void APeriodOutOfItsBoundsIsRefusedOnTheFieldAndNotApplied()
        {
            Assert.True(_start.MainContainerBuilt);
            var applied = new List<object>();
            var indicators = Fake.Of<IMainThreadIndicatorService>(("UpdateParameterValue", (Func<object[], object>)(args => { lock (applied) applied.Add(args[2]); return null; })));
            var periods = Resolver.Instance.Resolve<IIndicatorRegistry>().IndicatorMetadatas.Single(m => m.Type.Name == "SimpleMovingAverage")
                                  .Parameters.Single(p => p.JsonPropertyName == "periods");
            var field = (INumberParameterViewModel<int>)ScreenHost.OnMainThread(() =>
                Task.FromResult(Resolver.Instance.Resolve<IParameterViewModelFactory>().CreateIntegerParameter(indicators, "sma", periods, 14)));

            // The field's text reaches the value on the UI thread, as its binding sets it, while the main thread is busy
            // (the change's callback and its validation are both queued there).
            SetWhileTheMainThreadIsBusy(() => field.Value = 0);
            Assert.NotNull(_start.WaitFor(() => field.Errors?["Value"]));
            SetWhileTheMainThreadIsBusy(() => field.Value = 20);
            Assert.NotNull(_start.WaitFor(() => { lock (applied) return applied.LastOrDefault(); }));
            lock (applied)
            {
                Assert.Equal(new object[] { 20 }, applied);
            }
        }

        private void SetWhileTheMainThreadIsBusy(Action set)
        {
            using var busy = new ManualResetEventSlim();
            using var started = new ManualResetEventSlim();
            Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(() =>
            {
                started.Set();
                busy.Wait(TimeSpan.FromSeconds(10));
            }, DispatcherPriority.Normal, CancellationToken.None);
            Assert.True(started.Wait(TimeSpan.FromSeconds(10)));
            _start.OnUIThread(() =>
            {
                set();
                return 0;
            });
            busy.Set();
        }
    }
}
