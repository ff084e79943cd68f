/*
 * Disposable, change-notifying details of a pending order: a thread-safe formatted size, the order
 * type combined with its side, a selection flag and a close command.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
	public interface IPendingOrderDetailsViewModel : INotifyPropertyChanged, IDisposable
	{
		IThreadSafeValueSourceViewModel<string> FormattedSizeViewModel { get; }
		PendingOrderTypeWithTradeSide OrderTypeWithTradeSide { get; }
		bool IsSelected { get; }
		IMobileCommand CloseCommand { get; }
	}
}
