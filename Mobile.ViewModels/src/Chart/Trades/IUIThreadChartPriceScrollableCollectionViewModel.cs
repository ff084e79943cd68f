/*
 * UI-thread collection view model that reports its ready status and exposes its main-thread
 * counterpart.
 */
using System;
using Mobile.Domain.Application.Ready;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IUIThreadChartPriceScrollableCollectionViewModel : IDisposable, IReadyStatusProvider
	{
		IMainThreadChartPriceScrollableCollectionViewModel MainThreadViewModel { get; }
	}
}
