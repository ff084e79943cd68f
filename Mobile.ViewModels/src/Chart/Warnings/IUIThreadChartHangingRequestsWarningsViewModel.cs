/*
 * UI-thread wrapper that exposes the main-thread hanging requests warnings view model.
 */
using System;

namespace Mobile.ViewModels.Chart.Warnings
{
	public interface IUIThreadChartHangingRequestsWarningsViewModel : IDisposable
	{
		IMainThreadChartHangingRequestsWarningsViewModel MainThreadViewModel { get; }
	}
}
