/*
 * Disposable, change-notifying details of a position: trade side, pips text, thread-safe values
 * for the formatted size and the profit with a prefix, and an expanded flag.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Traders;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
	public interface IPositionDetailsViewModel : INotifyPropertyChanged, IDisposable
	{
		TradeSide TradeSide { get; }
		string PipsWithTitle { get; }
		IThreadSafeValueSourceViewModel<string> FormattedSizeViewModel { get; }
		IThreadSafeValueSourceViewModel<string> ProfitFormattedWithPrefixViewModel { get; }
		bool IsExpanded { get; }
	}
}
