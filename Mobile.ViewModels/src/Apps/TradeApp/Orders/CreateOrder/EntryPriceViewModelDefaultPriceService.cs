using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public class EntryPriceViewModelDefaultPriceService : IEntryPriceViewModelDefaultPriceService
    {
        /// <summary>
        /// A new order starts at the symbol's current bid (the ask while no bid has come), or null
        /// while the symbol has no quote.
        /// </summary>
        public decimal? GetDefaultPrice(ISymbol symbolModel)
        {
            return symbolModel.Bid?.Value ?? symbolModel.Ask?.Value;
        }
    }
}
