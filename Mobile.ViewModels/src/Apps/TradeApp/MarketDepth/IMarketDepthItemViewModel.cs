/*
 * Pairs a bid part and an ask part into one disposable market depth row.
 */
namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public interface IMarketDepthItemViewModel : System.IDisposable
    {
        IMarketDepthItemPartViewModel BidViewModel { get; }
        IMarketDepthItemPartViewModel AskViewModel { get; }
    }
}
