/*
 * Marks the nullable guaranteed stop-loss price source that target protections use.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade.Protections.ValueSources
{
    public interface ITargetGuaranteedStopLossValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
