/*
 * Builds protection details from a position protection and its price value source.
 */
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
	public interface IPositionProtectionDetailsViewModelFactory
	{
		IProtectionDetailsViewModel Create(IPositionProtection protection, IProtectionPriceValueSource protectionPriceValueSource);
	}
}
