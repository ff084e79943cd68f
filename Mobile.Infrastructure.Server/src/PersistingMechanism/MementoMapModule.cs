/*
 * Registers map factories for eight memento types with the MapModule base class as soon as the
 * module is constructed, grouped as version and last-logged user and trader state, then CId
 * account, margin-call, chart cache path and watchlist state.
 */
using Mobile.Infrastructure.Persistence.Mappings;
using Mobile.Infrastructure.Persistence.Mementoes;
using Mobile.Infrastructure.Server.Connection.CId.Alerts;
using Mobile.Infrastructure.Server.ChartSource.Cache;
using Mobile.Infrastructure.Server.Connection.CId.Watchlist;
using Mobile.Infrastructure.Server.PersistingMechanism.Mappings;
using Mobile.Infrastructure.Server.PersistingMechanism.Mappings.Hub.Alerts;
using Mobile.Infrastructure.Server.PersistingMechanism.Users;
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Server.PersistingMechanism
{
	/// <summary>
	/// Each registration passes a factory delegate for one memento type's map, so the map instances
	/// are created when MapModule calls the delegate, not here.
	/// </summary>
	public class MementoMapModule : MapModule
	{
		/// <summary>
		/// All registration work happens here, so a module instance is fully set up once
		/// construction returns.
		/// </summary>
		public MementoMapModule()
		{
			Register<VersionMemento>(() => new VersionMementoMap());
			Register<LastLoggedUserMemento>(() => new LastLoggedUserMementoMap());
			Register<LastLoggedTraderMemento>(() => new LastLoggedTraderMementoMap());

			Register<CidTraderAccountsMemento>(() => new CidTraderAccountsMementoMap());
			Register<CIdMarginCallValuesMemento>(() => new CIdMarginCallValuesMementoMap());
			Register<ChartSourceFileCachePathProviderMemento>(() => new ChartSourceFileCachePathProviderMementoMap());
			Register<WatchlistCollectionStateRootMemento>(() => new WatchlistCollectionStateRootMementoMap());
			// The generic argument names the memento type under which the delegate's map is
			// registered, and each type appears once here.
			Register<CIdTraderAccountMemento>(() => new CIdTraderAccountMementoMap());
		}
	}
}
