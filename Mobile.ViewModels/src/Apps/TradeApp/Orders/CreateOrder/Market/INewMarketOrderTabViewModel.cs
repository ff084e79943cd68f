/*
 * Market order tab that adds a market range view model and a flag for whether the range is shown.
 */
using Mobile.ViewModels.Controls.Base.MarketRange;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    public interface INewMarketOrderTabViewModel : INewMarketOrderTabViewModelBase
    {
        IMarketRangeViewModel MarketRangeViewModel { get; }
        bool IsMarketRangeVisible { get; }
    }
}
