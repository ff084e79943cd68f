/*
 * A separate market range memento type for quick trade that adds nothing to its base.
 */
namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class QuickTradeMarketRangeMemento : MarketRangeViewModelMemento
    {
    }
}
