/*
 * Information popup that explains the entry price. Its caption is fixed. The description text
 * depends on how many closing offsets the deal has, counted again on each read.
 */
using Core.Container.Attributes;
using Mobile.Domain.Deals;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Price
{
	[Export(InstanceKind.PerDependencyChain, typeof(IEntryPriceNotification))]
	public class EntryPriceNotification : SingleStatePopupNotificationBase, IEntryPriceNotification
	{
		private readonly IDealOffsets _offsets;

		public EntryPriceNotification(IDealOffsets offsets, IPopupNotificationService popupNotificationService)
			: base(popupNotificationService, PopupNotificationState.Information)
		{
			_offsets = offsets;
		}

		public override string Caption => MobileStrings.EntryPrice;

		public override string Description
		{
			get
			{
				// Two or more offsets give the volume-weighted average wording, exactly one gives
				// the shorter VWAP wording, and zero gives an empty description.
				var numberOfOffsets = _offsets.IntoClosingDealOffsetArray().Length;
				return numberOfOffsets switch
				{
					> 1 =>
						MobileStrings.EntryPriceForThisDealIsVolumeWeightedAverageEntryPriceOfAllOpeningDealsThatThisDealIsClosing,
					1 => MobileStrings.TheVwapVolumeWeightedAveragePriceOfTheOpeningDealsThatAreClosed,
					_ => string.Empty
				};
			}
		}
	}
}
