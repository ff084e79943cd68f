/*
 * Quick trade market range with an availability flag and decimal minimum and maximum bounds.
 */
using Mobile.ViewModels.Controls.Base.MarketRange;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public interface IQuickTradeMarketRangeViewModel : IMarketRangeViewModel
    {
        bool IsAvailable { get; }
        decimal MaxValue { get; }
        decimal MinValue { get; }
    }
}
