/*
 * Snapshot of the light symbol repository for troubleshooting. The constructor copies every light
 * symbol into a plain LightSymbolState holding only its id, name and enabled flag, so the state
 * keeps no reference to the repository's symbol objects. Count is the length of that array, and
 * IsReady is stored as given.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol.Troubleshooting
{
	public class LightSymbolRepositoryState : IServiceState
	{
		public string Name { get; } = "LightSymbolRepository";
		public LightSymbolState[] Symbols { get; }
		public int Count { get; }
		public bool IsReady { get; }

		public LightSymbolRepositoryState(bool isReady, IEnumerable<ILightSymbol> lightSymbols)
		{
			IsReady = isReady;
			Symbols = lightSymbols.Select(CreateLightSymbolState).ToArray();
			Count = Symbols.Length;
		}

		private static LightSymbolState CreateLightSymbolState(ILightSymbol symbol)
		{
			return new LightSymbolState(symbol.Id, symbol.Name, symbol.IsEnabled);
		}
	}

	public class LightSymbolState
	{
		public LightSymbolState(long id, string name, bool isEnabled)
		{
			Id = id;
			Name = name;
			IsEnabled = isEnabled;
		}

		public long Id { get; }
		public string Name { get; }
		public bool IsEnabled { get; }
	}
}
