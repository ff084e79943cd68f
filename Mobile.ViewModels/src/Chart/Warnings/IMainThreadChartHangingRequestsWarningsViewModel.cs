/*
 * Main-thread flag for hanging requests, plus a command that shows the hanging requests dialog.
 */
using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Chart.Warnings
{
	public interface IMainThreadChartHangingRequestsWarningsViewModel : IDisposable
	{
		bool HasHangingRequests { get; }
		IMobileCommand ShowHangingRequestsDialogCommand { get; }
	}
}
