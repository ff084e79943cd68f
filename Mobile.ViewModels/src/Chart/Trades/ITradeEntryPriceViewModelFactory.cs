/*
 * Creates a typed entry-price view model for a trade that has an id, given a panel context and a
 * validatable entry-price source. TTrade is contravariant and the result type is covariant.
 */
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades
{
	public interface ITradeEntryPriceViewModelFactory<in TTrade, out TEntryPriceViewModel>
		where TTrade : IDomainObjectWithId
		where TEntryPriceViewModel : ITradeEntryPriceViewModel
	{
		TEntryPriceViewModel Create(TTrade trade, IPanelContext panelContext, IEntryPriceValidatableValueSource entryPriceValidatableValueSource);
	}
}
