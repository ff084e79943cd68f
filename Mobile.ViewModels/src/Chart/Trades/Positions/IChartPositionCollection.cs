/*
 * Disposable collection on the chart side that exposes positions as repository items.
 */
using System;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Chart.Trades.Positions
{
	public interface IChartPositionCollection : IDisposable
	{
		IRepositoryItems<IPosition> Items { get; }
	}
}
