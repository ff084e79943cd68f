/*
 * Holds one side of a market depth row: the price, the volume as text and a ratio against the
 * maximum volume.
 */
namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public interface IMarketDepthItemPartViewModel : System.IDisposable
    {
        Mobile.Domain.Symbols.Quotes.Quote? Price { get; }
        string Volume { get; }
        decimal? RatioBetweenVolumeAndMaxVolume { get; }

        void Update(Mobile.Domain.Symbols.Quotes.Quote price, decimal volume, decimal ratio);
        void Hide();
    }
}
