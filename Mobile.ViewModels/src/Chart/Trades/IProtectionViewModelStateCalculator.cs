/*
 * Derives a protection view model state from three inputs: the selection, a nullable protection
 * price and whether modification is allowed.
 */
namespace Mobile.ViewModels.Chart.Trades
{
	public interface IProtectionViewModelStateCalculator
	{
		ProtectionViewModelState GetState(bool isSelected, double? protectionPrice, bool canModifyProtection);
	}
}
