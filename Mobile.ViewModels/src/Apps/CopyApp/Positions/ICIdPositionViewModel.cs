/*
 * Row for an open copy position with symbol, side, nullable profit, entry price, open time, a
 * thread-safe formatted size source and a command to show details.
 */
using System;
using Mobile.Domain.Traders;
using Core.Binding.Core;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Positions
{
	public interface ICIdPositionViewModel : IDisposable
	{
		string SymbolName { get; }

		TradeSide TradeSide { get; }

		decimal? Profit { get; }

		decimal EntryPrice { get; }

		DateTime OpenDateTime { get; }

		IThreadSafeValueSourceViewModel<string> FormattedSize { get; }

		IMobileCommand ShowDetailsCommand { get; }
	}
}
