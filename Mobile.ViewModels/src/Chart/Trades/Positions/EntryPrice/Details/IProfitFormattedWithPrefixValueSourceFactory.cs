/*
 * Creates a string value source of a position's profit, formatted with a prefix.
 */
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
	public interface IProfitFormattedWithPrefixValueSourceFactory
	{
		IValueSourcePerDependency<string> Create(IPosition position);
	}
}
