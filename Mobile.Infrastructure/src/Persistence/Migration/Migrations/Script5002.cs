/*
 * Migration that copies the stored per-symbol default order stakes and volumes into four
 * per-feature keys each. For both the stake memento and the volume memento, it reads the old
 * dictionary and writes an independent copy under the Autochartist, TradingCentral,
 * QuickTradePanel and CreateOrder names, so later edits to one feature's defaults do not change
 * another's. The old key is left in place. If a storage is missing, or its value is not a
 * Dictionary<string, decimal>, that half is skipped without notice, and stakes and volumes are
 * handled independently.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
	public class Script5002
	{
		/// <summary>
		/// Stakes and volumes use separate storages, so the order of these two calls does not
		/// matter.
		/// </summary>
		public static void MigrateDefaultOrderStakesAndVolumes(IStorageCollection storageCollection)
		{
			MigrateDefaultOrderStakes(storageCollection);
			MigrateDefaultOrderVolumes(storageCollection);
		}
		
		//ApplicationVersion = 4.2002, AutochartistDefaultStakesPerSymbol = миграция с DefaultStakesPerSymbol
		//ApplicationVersion = 4.2002, TradingCentralDefaultStakesPerSymbol = миграция с DefaultStakesPerSymbol
		//ApplicationVersion = 4.2002, QuickTradePanelDefaultStakesPerSymbol = миграция с DefaultStakesPerSymbol
		//ApplicationVersion = 4.2002, CreateOrderDefaultStakesPerSymbol = миграция с DefaultStakesPerSymbol
		private static void MigrateDefaultOrderStakes(IStorageCollection storageCollection)
		{
			if (!storageCollection.TryGetStorage("NewOrdersStakePersistenceServiceMemento", out DynamicVariantType stakeStorage))
				return;

			// The type check is exact, so a null value or a dictionary of another type skips the
			// stake migration.
			if (!(stakeStorage["DefaultStakesPerSymbol"] is Dictionary<string, decimal> stakesPerSymbol))
				return;
			
			// ToDictionary builds a new dictionary on each call, with the default key comparer
			// rather than the source's. For example, { "EURUSD": 0.1 } becomes four separate
			// dictionaries, each holding EURUSD → 0.1.
			stakeStorage.SetData("AutochartistDefaultStakesPerSymbol", 
				stakesPerSymbol.ToDictionary(pair => pair.Key, pair => pair.Value));
			
			stakeStorage.SetData("TradingCentralDefaultStakesPerSymbol", 
				stakesPerSymbol.ToDictionary(pair => pair.Key, pair => pair.Value));
			
			stakeStorage.SetData("QuickTradePanelDefaultStakesPerSymbol", 
				stakesPerSymbol.ToDictionary(pair => pair.Key, pair => pair.Value));
			
			stakeStorage.SetData("CreateOrderDefaultStakesPerSymbol", 
				stakesPerSymbol.ToDictionary(pair => pair.Key, pair => pair.Value));
		}
		
		//ApplicationVersion = 4.2002, AutochartistDefaultVolumesPerSymbol = миграция с DefaultVolumesPerSymbol
		//ApplicationVersion = 4.2002, TradingCentralDefaultVolumesPerSymbol = миграция с DefaultVolumesPerSymbol
		//ApplicationVersion = 4.2002, QuickTradePanelDefaultVolumesPerSymbol = миграция с DefaultVolumesPerSymbol
		//ApplicationVersion = 4.2002, CreateOrderDefaultVolumesPerSymbol = миграция с DefaultVolumesPerSymbol
		private static void MigrateDefaultOrderVolumes(IStorageCollection storageCollection)
		{
			if (!storageCollection.TryGetStorage("NewOrdersVolumePersistenceServiceMemento",
				out DynamicVariantType volumeStorage))
				return;

			// The same rules apply as for stakes, so a value of any other type leaves the volume
			// keys unwritten.
			if (!(volumeStorage["DefaultVolumesPerSymbol"] is Dictionary<string, decimal> volumesPerSymbol))
				return;
			
			volumeStorage.SetData("AutochartistDefaultVolumesPerSymbol", 
				volumesPerSymbol.ToDictionary(pair => pair.Key, pair => pair.Value));
			
			volumeStorage.SetData("TradingCentralDefaultVolumesPerSymbol", 
				volumesPerSymbol.ToDictionary(pair => pair.Key, pair => pair.Value));
			
			volumeStorage.SetData("QuickTradePanelDefaultVolumesPerSymbol", 
				volumesPerSymbol.ToDictionary(pair => pair.Key, pair => pair.Value));
			
			volumeStorage.SetData("CreateOrderDefaultVolumesPerSymbol", 
				volumesPerSymbol.ToDictionary(pair => pair.Key, pair => pair.Value));
		}
	}
}
