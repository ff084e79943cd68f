using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Symbols.Quotes.Vwap
{
    /// <summary>
    /// The volume a stake amounts to at the current exchange rate.
    /// </summary>
    public interface IConvertStakesToVolumeValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
