/*
 * Gives the position entry price factory its own type, apart from the prototype one.
 */
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades
{
    public interface IPositionEntryPriceViewModelFactory : ITradeEntryPriceViewModelFactory<IPosition, IPositionEntryPriceViewModel>
    {
    }
}
