/*
 * Creates a value source of the protection profit, formatted with a prefix, from a protection and
 * its price value source.
 */
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection.Details
{
	public interface IProtectionProfitFormattedWithPrefixValueSourceFactory
	{
		IProtectionProfitFormattedWithPrefixValueSource Create(IProtection protection, IProtectionPriceValueSource protectionPriceValueSource);
	}
}
