/*
 * Creates a chart protection view model from a protection, an entry-price value source and a panel
 * context. Because TProtection is contravariant, a factory for IProtection also serves narrower
 * protection types.
 */
using Mobile.Domain.Protection;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface IChartProtectionViewModelFactoryBase<in TProtection>
		where TProtection : IProtection
	{
		IChartProtectionViewModel Create(TProtection protection, IEntryPriceValidatableValueSource entryPriceValidatableValueSource, IPanelContext panelContext);
	}
}
