/*
 * Creates a nullable decimal gross profit value source from a protection and its price value
 * source.
 */
using Mobile.Domain.Protection;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
	public interface IProtectionGrossProfitValueSourceFactory
	{
		IValueSourcePerDependency<decimal?> Create(IProtection protection, IProtectionPriceValueSource protectionPriceValueSource);
	}
}
