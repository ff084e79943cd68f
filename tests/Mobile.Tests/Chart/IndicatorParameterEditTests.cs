using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Application;
using Core.Tools.Threading;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Tests.Apps;
using Mobile.Tests.Droid;
using Mobile.Tests.Views;
using Mobile.ViewModels.Chart.IndicatorList.Parameters;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Xunit;

namespace Mobile.Tests.Chart
{
    /// <summary>An indicator's number parameter edited in its field, as the indicator list makes the editor.</summary>
    [Collection("Droid start")]
    public class IndicatorParameterEditTests
    {
        private readonly DroidStartFixture _start;

        public IndicatorParameterEditTests(DroidStartFixture start)
        {
            _start = start;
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
