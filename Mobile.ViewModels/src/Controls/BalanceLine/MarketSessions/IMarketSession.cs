/*
 * Internal market session: a name, whether it works at a given UTC time, and the time until it
 * becomes active.
 */
using System;

namespace Mobile.ViewModels.Controls.BalanceLine.MarketSessions
{
	internal interface IMarketSession
	{
		string Name { get; }
		bool WorksAt(DateTime utcTime);
		TimeSpan TimeTillActive(DateTime utcTime);
	}
}
