/*
 * A market-active flag, the current session prefix and name, the time until the market starts, and
 * two change events.
 */
using System;

namespace Mobile.ViewModels.Controls.BalanceLine.MarketSessions
{
	public interface IMarketSessionInfoService
	{
		bool IsMarketActive { get; }
		event Action MarketSessionChanged;

		string GetCurrentMarketSessionPrefix();
		string GetCurrentMarketSessionName();
		TimeSpan MarketStartsIn { get; }
		event Action StateChanged;
	}
}
