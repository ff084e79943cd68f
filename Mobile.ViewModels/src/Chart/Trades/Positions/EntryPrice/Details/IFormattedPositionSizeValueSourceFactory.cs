/*
 * Creates a string value source that holds a position's formatted size.
 */
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
	public interface IFormattedPositionSizeValueSourceFactory
	{
		IValueSourcePerDependency<string> Create(IPosition position);
	}
}
