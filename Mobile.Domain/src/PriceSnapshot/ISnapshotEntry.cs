/*
 * Price snapshot row with optional bid and ask and a volume.
 */
namespace Mobile.Domain.PriceSnapshot
{
    public interface ISnapshotEntry
    {
        decimal? Bid { get; set; }

        decimal? Ask { get; set; }

        decimal Volume { get; set; }
    }
}
