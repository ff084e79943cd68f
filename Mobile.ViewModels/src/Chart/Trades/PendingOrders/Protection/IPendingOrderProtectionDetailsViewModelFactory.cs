/*
 * Builds protection details for a pending order protection, taking the general IProtection type
 * and its price value source.
 */
using Mobile.Domain.Protection;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
	public interface IPendingOrderProtectionDetailsViewModelFactory
	{
		IProtectionDetailsViewModel Create(IProtection protection, IProtectionPriceValueSource protectionPriceValueSource);
	}
}
