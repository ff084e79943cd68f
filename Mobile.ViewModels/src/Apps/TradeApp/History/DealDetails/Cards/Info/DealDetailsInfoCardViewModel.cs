/*
 * Fills the info card for one deal in the constructor, with no later updates. It formats IDs,
 * status, position impact and channel, and builds two offset lists through the factory. One list
 * holds the deals this deal is closing, the other the deals it was closed by. The card owns both
 * lists and disposes them when it is disposed.
 */
using Mobile.Domain.Deals;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails;
using Mobile.ViewModels.DealDetails.Info;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Core.Tools.Cancellation;
using Mobile.Domain.Instrumentation;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info
{
	public sealed class DealDetailsInfoCardViewModel : ViewModel, IDealDetailsInfoCardViewModel
	{
		public string DealID { get; }
		public string StatusString { get; }
		public DealStatus StatusValue { get; }
		public string RequestingOrder { get; }
		public bool IsRequestingOrderVisible => true;
		public string ResultingPosition { get; }
		public string PositionImpact { get; }
		public bool IsPositionImpactVisible => true;
		public string Channel { get; }
		public bool IsChannelVisible { get; }
		public string Label { get; }
		public string Comment { get; }
		public bool AreLabelAndCommentVisible => true;
		public IDealOffsetCollectionViewModel ClosedByDealsViewModel { get; }
		public IDealOffsetCollectionViewModel ClosingDealsViewModel { get; }
		public bool AreClosingDealsVisible { get; }
		public bool AreClosedByDealsVisible => true;

		public DealDetailsInfoCardViewModel(
			IDeal deal,
			IDealOffsets dealOffsets,
			IPositionImpactLocalizationService positionImpactLocalizationService,
			IChannelFormatter channelFormatter,
			IDealDetailsFieldsVisibilityProvider dealDetailsFieldsVisibilityProvider,
			IDealOffsetCollectionViewModelFactory dealOffsetCollectionViewModelFactory)
		{
			// Id, order and position fields are put into localized format strings, so the prefix
			// text comes from the resource.
			DealID = string.Format(UniversalStrings.DID0, deal.Id);
			// StatusString is the enum name, which is not localized, and StatusValue keeps the raw
			// value.
			StatusString = deal.DealStatus.ToString();
			StatusValue = deal.DealStatus;

			RequestingOrder = string.Format(UniversalStrings.OID0, deal.OrderId);
			ResultingPosition = string.Format(UniversalStrings.PID0, deal.PositionId);
			PositionImpact = positionImpactLocalizationService.Localize(deal.PositionImpact);

			Channel = channelFormatter.Format(deal.Channel, deal.AdditionalChannels);
			Label = deal.Label;
			Comment = deal.Comment;

			IsChannelVisible = dealDetailsFieldsVisibilityProvider.IsChannelVisible;

			// Only a deal whose PositionImpact is Partial shows the closing list. Open and any
			// other impact values hide it.
			var isClosing = deal.PositionImpact == Mobile.Domain.Deals.PositionImpact.Partial;
			AreClosingDealsVisible = isClosing;

			// Both lists are always built, even when hidden, so Dispose can call both without null
			// checks.
			ClosingDealsViewModel = dealOffsetCollectionViewModelFactory.Create(MobileStrings.Closing, dealOffsets.Offsetting);
			ClosedByDealsViewModel = dealOffsetCollectionViewModelFactory.Create(MobileStrings.ClosedBy, dealOffsets.OffsetBy);
		}

		/// <summary>
		/// Disposes the two lists the constructor created. Nothing else needs releasing here.
		/// </summary>
		public void Dispose()
		{
			ClosedByDealsViewModel.Dispose();
			ClosingDealsViewModel.Dispose();
		}
	}
}
