/*
 * Flags for which optional deal detail fields appear. Several share names with visibility
 * properties on the card view models, such as IsSpotPriceVisible and AreSwapsVisible.
 */
namespace Mobile.ViewModels.DealDetails
{
	public interface IDealDetailsFieldsVisibilityProvider
	{
		bool AreUsdVolumesVisible { get; }
		bool AreClientBuySellFieldsVisible { get; }
		
		bool IsSpotPriceVisible { get; }
		
		bool IsChannelVisible { get; }
		
		bool IsMatchingTimeVisible { get; }
		bool IsExecutionTimeVisible { get; }
		
		bool AreCommissionsAndFeesVisible { get; }
		bool AreSwapsVisible { get; }

		bool IsFilledVolumeVisible { get; }
	}
}
