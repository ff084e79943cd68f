/*
 * Builds a per-dependency string value source for the pip distance to a price, given its direction
 * and symbol wrapper.
 */
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Targets.Common.Levels
{
   public interface ITargetFormattedPipsDistanceValueSourceFactory
   {
      IValueSourcePerDependency<string> Create(decimal price, bool isRising, IChartSymbolWrapper symbolWrapper);
   }
}
