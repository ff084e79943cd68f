/*
 * Per-dependency value source that yields whether a protection is valid.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public interface IProtectionIsValidValueSource : IValueSourcePerDependency<bool>
    {
    }
}
