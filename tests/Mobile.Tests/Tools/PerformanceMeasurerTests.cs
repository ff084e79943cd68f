/*
 * Starts a PerformanceMeasurer and measures an inner action inside a disposable outer scope on one
 * thread. It then stops collecting and measures once more. Finally it checks the recorded tree:
 * one root holding outer, which holds inner.
 */
using System.Linq;
using Core.Tools.Application.Instrumentation.Performance;
using Xunit;

namespace Mobile.Tests.Tools
{
    public class PerformanceMeasurerTests
    {
        [Fact]
        public void MeasuresNestPerThread_AndNothingIsRecordedAfterCollectingStops()
        {
            var measurer = new PerformanceMeasurer();
            measurer.Start();

            using (measurer.Measure("outer", PerformanceEventLevel.Info, PerformanceEventKind.Startup))
            {
                measurer.Measure(() => { }, "inner", PerformanceEventLevel.Critical);
            }

            measurer.StopToCollectMeasuring();
            measurer.Measure(() => { }, "late");

            // There is exactly one root, so the "late" measure taken after StopToCollectMeasuring
            // added nothing.
            var root = Assert.Single(measurer.GetRootMeasures());
            var outer = Assert.Single(root.InnerMeasures);
            Assert.Equal("outer", outer.Name);
            // Leaving the using block ended the outer measure.
            Assert.False(outer.IsActive);
            Assert.Equal(PerformanceEventLevel.Info, outer.OwnLevel);
            // The outer measure's own level stays Info, but its level with children rises to the
            // highest below it, Critical from inner.
            Assert.Equal(PerformanceEventLevel.Critical, outer.LevelWithChildren);
            Assert.Equal("inner", outer.InnerMeasures.Single().Name);
            Assert.Same(root, outer.InnerMeasures.Single().RootMeasure);
        }
    }
}
