using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Traders
{
    /// <summary>
    /// The nearest price a protection may be set to.
    /// </summary>
    public interface IPriceLimitValueSource : IValueSourcePerDependency<decimal>
    {
    }
}
