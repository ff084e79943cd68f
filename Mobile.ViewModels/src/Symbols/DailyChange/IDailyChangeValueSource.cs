/*
 * Per-dependency value source of a nullable PriceDeviation that adds no members.
 */
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Symbols.DailyChange
{
    public interface IDailyChangeValueSource : IValueSourcePerDependency<PriceDeviation?>
    {
    }
}
