/*
 * Marker contract over IEntryPriceValueSource that adds no members.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
    public interface IEntryPriceContextValueSource : Mobile.Domain.Traders.IEntryPriceValueSource
    {
    }
}
