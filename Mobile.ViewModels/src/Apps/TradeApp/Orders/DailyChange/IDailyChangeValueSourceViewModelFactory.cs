/*
 * Creates a daily change view model for one symbol model.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange
{
    public interface IDailyChangeValueSourceViewModelFactory
    {
        IDailyChangeValueSourceViewModel Create(ISymbol symbolModel);
    }
}
