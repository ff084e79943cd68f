/*
 * Creates a formatted size string value source from a symbol and a size.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
	public interface IFormattedSizeValueSourceFactory
	{
		IValueSourcePerDependency<string> Create(ISymbol symbol, Size size);
	}
}
