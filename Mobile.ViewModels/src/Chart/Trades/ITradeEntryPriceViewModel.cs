/*
 * Entry-price view model with change notification and disposal, exposing a single price.
 */
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface ITradeEntryPriceViewModel : INotifyPropertyChanged, IDisposable
	{
		double Price { get; }
	}
}
