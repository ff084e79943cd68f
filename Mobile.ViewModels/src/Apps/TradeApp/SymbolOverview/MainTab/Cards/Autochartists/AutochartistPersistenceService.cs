/*
 * Stores a default chart time frame for each symbol name in a persisted memento dictionary.
 * GetDefaultTimeFrameFor returns null when the symbol has no entry, and SetDefaultTimeFrame adds
 * or overwrites the entry, so the last value set wins. The memento starts with an empty
 * dictionary, and its class map registers that property so it is saved and restored as a
 * dictionary.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;
using Mobile.Domain.TrendBars;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
	[Export(InstanceKind.FactorySingleInstance, typeof(IAutochartistPersistenceService))]
	public class AutochartistPersistenceService : IAutochartistPersistenceService
	{
		private readonly AutochartistPersistenceServiceMemento _memento;

		public AutochartistPersistenceService(AutochartistPersistenceServiceMemento memento)
		{
			_memento = memento;
		}

		/// <inheritdoc />
		public TimeFrame? GetDefaultTimeFrameFor(string symbolName)
		{
			return _memento.TimeFramesPerSymbol.TryGetValue(symbolName, out TimeFrameMemento timeFrameMemento)
				? timeFrameMemento.TimeFrame
				: (TimeFrame?) null;
		}

		/// <inheritdoc />
		public void SetDefaultTimeFrame(string symbolName, TimeFrame timeFrame)
		{
			// The indexer assignment replaces an existing entry instead of throwing on a duplicate
			// key.
			_memento.TimeFramesPerSymbol[symbolName] = new TimeFrameMemento {TimeFrame = timeFrame};
		}
	}

	public class AutochartistPersistenceServiceMemento : IRootMemento
	{
		public AutochartistPersistenceServiceMemento()
		{
			TimeFramesPerSymbol = new Dictionary<string, TimeFrameMemento>();
		}

		public Dictionary<string, TimeFrameMemento> TimeFramesPerSymbol { get; set; }
	}

	public class AutochartistPersistenceServiceMementoMap : ClassMap<AutochartistPersistenceServiceMemento>
	{
		public AutochartistPersistenceServiceMementoMap()
		{
			MapAsDictionary(memento => memento.TimeFramesPerSymbol, (memento, value) => memento.TimeFramesPerSymbol = value);
		}
	}
}
