/*
 * Main-thread side of the price-scrollable collection, reached through the UI-thread model's
 * MainThreadViewModel. It exposes the items, the top item, a warning-image flag and a command for
 * the limit warning dialog.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IMainThreadChartPriceScrollableCollectionViewModel : IDisposable
	{
		IUIThreadCollection<IChartPriceScrollableViewModel> Items { get; }
		IChartPriceScrollableViewModel TopItem { get; }
		bool IsWarningImageVisible { get; }
		IMobileCommand ShowLimitWarningDialogCommand { get; }
	}
}
