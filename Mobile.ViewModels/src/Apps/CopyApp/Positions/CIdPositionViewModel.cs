/*
 * Builds one row of the copied-positions list from an ICIdPosition. Plain values are copied in the
 * constructor and never refreshed. The size is a formatted value source for the position's symbol,
 * and ShowDetailsCommand navigates to the details page with the same position.
 */
using System;
using Core.Binding.Core;
using Mobile.Domain.Copy.Positions;
using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.CopyApp.Positions.Details;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Positions
{
	/// <summary>
	/// List row for one open copied position; values are read once from the position.
	/// </summary>
	public class CIdPositionViewModel : ICIdPositionViewModel
	{
		public CIdPositionViewModel(ICIdPosition position,
			ICopyFormattedSizeValueSourceViewModelFactory copyFormattedSizeValueSourceViewModelFactory,
			INavigationCommandFactory navigationCommandFactory)
		{
			// A position without a symbol gives a null SymbolName, and the size source still
			// receives that null symbol.
			SymbolName = position.Symbol?.Name;
			TradeSide = position.TradeSide;
			Profit = position.Profit;
			EntryPrice = position.EntryPrice;
			OpenDateTime = position.OpenTime;
			FormattedSize = copyFormattedSizeValueSourceViewModelFactory.Create(position.Symbol, Size.FromVolume(position.Volume));
			// Navigation carries the position object itself, so the details page shows the same
			// position this row was built from.
			ShowDetailsCommand = navigationCommandFactory.Create(typeof(CIdPositionDetailsPageViewModel),
				new CIdPositionDetailsPageViewModelParameters { Position = position });
		}

		public string SymbolName { get; }

		public TradeSide TradeSide { get; }

		public decimal? Profit { get; }

		public decimal EntryPrice { get; }

		public DateTime OpenDateTime { get; }

		public IThreadSafeValueSourceViewModel<string> FormattedSize { get; }

		public IMobileCommand ShowDetailsCommand { get; }

		/// <summary>
		/// Only the value source and the command are released here; the copied values need no
		/// cleanup.
		/// </summary>
		public void Dispose()
		{
			FormattedSize.Dispose();
			ShowDetailsCommand.Dispose();
		}
	}
}
