/*
 * Write side of the subscribed-symbol set: add ids, remove ids, or empty the set.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Server.Symbol
{
	public interface IIsSymbolSubscribedChanger
	{
		void SetSubscribed(IEnumerable<long> symbolIds);

		void SetUnsubscribed(IEnumerable<long> symbolIds);

		void Clear();
	}
}
