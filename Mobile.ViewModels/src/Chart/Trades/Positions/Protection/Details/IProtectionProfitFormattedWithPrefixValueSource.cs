/*
 * Per-dependency value source that yields the protection's profit as formatted text.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection.Details
{
    public interface IProtectionProfitFormattedWithPrefixValueSource : IValueSourcePerDependency<string>
    {
    }
}
