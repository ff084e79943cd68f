using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Tools.Application;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Infrastructure.Chart;
using Mobile.Tests.Droid;
using Mobile.Tests.Views;
using Mobile.ViewModels.Chart.Settings;
using Xunit;

namespace Mobile.Tests.Chart
{
    /// <summary>A chart's layout saved to its JSON file and loaded at the next start, as the started app's chart contexts read it.</summary>
    [Collection("Droid start")]
    public class ChartLayoutTests
    {
        private readonly DroidStartFixture _start;

        public ChartLayoutTests(DroidStartFixture start)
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
    }
}
