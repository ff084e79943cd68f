/*
 * A watchlist that also carries a broker name, a sort order, a numeric id and a version.
 */
namespace Mobile.Domain.CId.Watchlist
{
    public interface IDynamicWatchlistModel : IWatchlistModel
    {
        string BrokerName { get; }
        int SortOrder { get; }
        long Id { get; }
        long Version { get; }
    }
}
