/*
 * Price card of a deal's details: entry, opening, closing and spot prices as text, with sources
 * and opposite prices for entry and closing, visibility flags, and a command for tapping the entry
 * price.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.DealDetails.Price
{
	public interface IDealDetailsPriceCardViewModel : IViewModel, IDisposable
	{
		string EntryPrice { get; }
		string EntryPriceSource { get; }
		// Return null if not visible
		string OppositeEntryPrice { get; }

		string OpeningPrice { get; }

		string ClosingPrice { get; }
		string ClosingPriceSource { get; }
		// Return null if not visible
		string OppositeClosingPrice { get; }

		string SpotPrice { get; }
		bool IsSpotPriceVisible { get; }

		bool IsOpeningPriceVisible { get; }
		bool IsClosingPriceVisible { get; }
		bool IsEntryPriceVisible { get; }

		IMobileCommand EntryPriceClickCommand { get; }

		/// <summary>
		/// Among the card view models here, only this one has an asynchronous, cancellable
		/// Initialize.
		/// </summary>
		Task Initialize(IPublicCancellationToken token);
	}
}
