/*
 * Tells the mapper how to read and write the one memento field, the flag recording whether the
 * popular market watchlist was removed, by name with a getter and setter.
 */
using JetBrains.Annotations;
using Mobile.Domain.CId.Watchlist;
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
	[UsedImplicitly]
	public class WatchlistCollectionStateRootMementoMap : ClassMap<WatchlistCollectionStateRootMemento>
	{
		public WatchlistCollectionStateRootMementoMap()
		{
            Map(nameof(WatchlistCollectionStateRootMemento.HasPopularMarketWatchlistBeenRemoved), memento => memento.HasPopularMarketWatchlistBeenRemoved, (memento, value) => memento.HasPopularMarketWatchlistBeenRemoved = value);
        }
	}
}
