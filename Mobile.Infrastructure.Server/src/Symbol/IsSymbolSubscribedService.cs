/*
 * Holds the subscribed symbol ids in one set, and the same object serves both the query side and
 * the change side. Adding an id twice or removing an absent id has no effect, and Clear forgets
 * every id at once.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
	/// <summary>
	/// Remembers which symbols the server confirmed a spot subscription for.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IIsSymbolSubscribedProvider), typeof(IIsSymbolSubscribedChanger))]
	public sealed class IsSymbolSubscribedService : IIsSymbolSubscribedProvider, IIsSymbolSubscribedChanger
	{
		private readonly HashSet<long> _subscribedSymbolIds = new HashSet<long>();

		public bool IsSubscribed(long symbolId)
		{
			return _subscribedSymbolIds.Contains(symbolId);
		}

		public void SetSubscribed(IEnumerable<long> symbolIds)
		{
			_subscribedSymbolIds.UnionWith(symbolIds);
		}

		public void SetUnsubscribed(IEnumerable<long> symbolIds)
		{
			_subscribedSymbolIds.ExceptWith(symbolIds);
		}

		public void Clear()
		{
			_subscribedSymbolIds.Clear();
		}
	}
}
