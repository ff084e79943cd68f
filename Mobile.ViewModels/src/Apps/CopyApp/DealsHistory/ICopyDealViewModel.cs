/*
 * One row in the copied-deals history. The underlying ICopyDeal is exposed alongside display
 * values such as symbol, side and nullable net profit or loss. Formatted size and the nullable
 * opening and closing times come through thread-safe value sources, and a command shows details.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Base;
using Core.Binding.Core;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory
{
	public interface ICopyDealViewModel : IViewModel, INotifyPropertyChanged, IDisposable
	{
		ICopyDeal Deal { get; }

		string SymbolName { get; }

		TradeSide Side { get; }

		IThreadSafeValueSourceViewModel<string> FormattedSize { get; }

		decimal? NetPL { get; }

		IThreadSafeValueSourceViewModel<DateTime?> OpeningTime { get; }

		IThreadSafeValueSourceViewModel<DateTime?> ClosingTime { get; }

		IMobileCommand ShowDetailsCommand { get; }
	}
}
