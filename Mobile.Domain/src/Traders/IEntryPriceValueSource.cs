using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Traders
{
    /// <summary>
    /// The entry price of the order being edited, null while there is none.
    /// </summary>
    public interface IEntryPriceValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
