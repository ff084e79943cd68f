/*
 * Builds the price card for one deal. Entry, opening and closing prices are formatted once in the
 * constructor, with "-" where a value is missing or does not apply. The spot price is a calculated
 * field that is read again when a depth snapshot arrives. Initialize must run after construction
 * to start those updates. It subscribes to deal and service events only when the spot row is
 * visible, and asks for a snapshot whenever the service is ready. Dispose removes both handlers
 * and disposes the click command, so it must be called to release the deal and service references.
 */
using Mobile.Domain.Deals;
using Mobile.Domain.Extensions;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails;
using Mobile.ViewModels.DealDetails.Price;
using Mobile.ViewModels.Instrumentation.Threading;
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Localization;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Price
{
	public sealed class DealDetailsPriceCardViewModel : ViewModel, IDealDetailsPriceCardViewModel
	{
		private readonly IDeal _deal;
		private readonly IDepthSnapshotService _depthSnapshotService;
		private readonly IFactory<IDealOffsets, IEntryPriceNotification> _entryPriceNotificationFactory;
		private readonly ICalculatedField<string> _spotPriceField;
		private readonly decimal? _dealEntryPrice;
		private readonly IDealOffsets _dealOffsets;

		public string EntryPrice { get; }
		public string EntryPriceSource { get; }
		public string OppositeEntryPrice { get; }
		public string OpeningPrice { get; }
		public string ClosingPrice { get; }
		public string ClosingPriceSource { get; }
		public string OppositeClosingPrice { get; }
		public string SpotPrice => _spotPriceField.Value;
		public bool IsSpotPriceVisible { get; }
		public bool IsOpeningPriceVisible => true;
		public bool IsClosingPriceVisible { get; }
		public bool IsEntryPriceVisible { get; }

		public IMobileCommand EntryPriceClickCommand { get; }

		public DealDetailsPriceCardViewModel(
			IDeal deal,
			IDealOffsets dealOffsets,
			decimal? oppositeEntryPrice,
			decimal? oppositeClosingPrice,
			IDepthSnapshotService depthSnapshotService,
			IDealDetailsFieldsVisibilityProvider dealDetailsFieldsVisibilityProvider,
			IMobileRelayCommandFactory mobileRelayCommandFactory, 
			IFactory<IDealOffsets, IEntryPriceNotification> entryPriceNotificationFactory)
		{
			_deal = deal;
			_dealOffsets = dealOffsets;
			_depthSnapshotService = depthSnapshotService;
			_entryPriceNotificationFactory = entryPriceNotificationFactory;
			// Only deals whose impact is Partial show closing, entry and spot prices. For any
			// other impact these rows are hidden.
			var isPartiallyClosing = _deal.PositionImpact == PositionImpact.Partial;
			// The name given here matches the SpotPrice property, which reads this field's value.
			_spotPriceField = CalculatedFields.CreateCalculatedField(this,
																	   "SpotPrice",
																	   FormatSpotPrice);

			_dealEntryPrice = _deal.EntryPrice;
			// A null entry price shows as "-".
			EntryPrice = _dealEntryPrice.ToQuote(_deal.Symbol.DigitsInfo).GetFormattedPriceOrDefault("-");
			// The source label follows the opening side. For a Buy opening, EntryPriceSource is
			// the bid label and the opposite text is "(" + ask label + " " + price + ")". Sell
			// swaps the two labels.
			EntryPriceSource = _deal.OpeningTradeSide == TradeSide.Buy ? MobileStrings.BidDeal : MobileStrings.AskDeal;
			OppositeEntryPrice = "(" + (_deal.OpeningTradeSide == TradeSide.Sell ? MobileStrings.BidDeal : MobileStrings.AskDeal) + " " + oppositeEntryPrice.ToQuote(_deal.Symbol.DigitsInfo).GetFormattedPriceOrDefault("-") + ")";
			// A deal with zero opening size shows "-" as its opening price, even though it has an
			// execution price.
			OpeningPrice = _deal.OpeningSize.IsZero ? "-" : _deal.ExecutionPrice.GetFormattedPriceOrDefault("-");
			// For a partial-close deal the execution price is shown as the closing price.
			// Otherwise the closing price is "-".
			ClosingPrice = isPartiallyClosing ? _deal.ExecutionPrice.GetFormattedPriceOrDefault("-") : "-";
			// The closing labels are the reverse of the entry labels: a Sell opening shows bid as
			// the closing source and ask in brackets.
			ClosingPriceSource = _deal.OpeningTradeSide == TradeSide.Sell ? MobileStrings.BidDeal : MobileStrings.AskDeal;
			OppositeClosingPrice = "(" + (_deal.OpeningTradeSide == TradeSide.Buy ? MobileStrings.BidDeal : MobileStrings.AskDeal) + " " + oppositeClosingPrice.ToQuote(_deal.Symbol.DigitsInfo).GetFormattedPriceOrDefault("-") + ")";
			// The spot row needs both the provider setting and a partial-close deal. This flag
			// also decides whether Initialize subscribes at all.
			IsSpotPriceVisible = dealDetailsFieldsVisibilityProvider.IsSpotPriceVisible && isPartiallyClosing;
			IsClosingPriceVisible = isPartiallyClosing;
			IsEntryPriceVisible = isPartiallyClosing;

			EntryPriceClickCommand = mobileRelayCommandFactory.Create(OnEntryPriceClick);
		}

		/// <summary>
		/// Handlers are attached before the IsReady check. If the service is not ready yet, the
		/// later ready change still starts the snapshot request.
		/// </summary>
		public async Task Initialize(IPublicCancellationToken token)
		{
			if (!IsSpotPriceVisible)
			{
				return;
			}
			
			_deal.DepthSnapshotReceived += OnDepthSnapshotReceived;
			_depthSnapshotService.IsReadyChanged += OnDepthSnapshotServiceIsReadyChanged;
			
			if (_depthSnapshotService.IsReady)
			{
				// The snapshot is applied to the deal, and the deal's DepthSnapshotReceived event
				// then refreshes the spot price.
				await _depthSnapshotService.ReceiveAndApplyDepthSnapshot(_deal, token);
			}
		}

		private string FormatSpotPrice()
		{
			// Reads the deal's current spot rate each time the field refreshes, and shows "-" when
			// there is no rate.
			return _deal.SpotRate.ToQuote(_deal.Symbol.DigitsInfo).GetFormattedPriceOrDefault("-");
		}

		private void OnDepthSnapshotReceived()
		{
			_spotPriceField.Refresh();
		}

		/// <summary>
		/// Without an entry price the click does nothing. Otherwise a new notification is built
		/// from the deal offsets and shown each time.
		/// </summary>
		private void OnEntryPriceClick()
		{
			if (_dealEntryPrice is null)
			{
				return;
			}

			var entryPriceNotification = _entryPriceNotificationFactory.Create(_dealOffsets);
			entryPriceNotification.Show();
		}
		
		/// <summary>
		/// Requests a snapshot with no cancellation token whenever the service becomes ready. The
		/// returned task is not awaited.
		/// </summary>
		private void OnDepthSnapshotServiceIsReadyChanged()
		{
			if (_depthSnapshotService.IsReady)
			{
				_depthSnapshotService.ReceiveAndApplyDepthSnapshot(_deal, PublicCancellationToken.None);
			}
		}

		/// <summary>
		/// Unsubscribes even when Initialize never subscribed. The cast assumes the factory's
		/// command implements IDisposable and throws otherwise.
		/// </summary>
		public void Dispose()
		{
			_deal.DepthSnapshotReceived -= OnDepthSnapshotReceived;
			_depthSnapshotService.IsReadyChanged -= OnDepthSnapshotServiceIsReadyChanged;
			((IDisposable)EntryPriceClickCommand).Dispose();
		}
	}
}
