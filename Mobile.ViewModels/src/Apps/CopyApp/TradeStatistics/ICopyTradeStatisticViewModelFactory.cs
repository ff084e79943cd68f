/*
 * Creates a copy trade statistic view model; it takes no inputs, so callers configure it through
 * its setters afterwards.
 */
namespace Mobile.ViewModels.Apps.CopyApp.TradeStatistics
{
    public interface ICopyTradeStatisticViewModelFactory
    {
        ICopyTradeStatisticViewModel Create();
    }
}
