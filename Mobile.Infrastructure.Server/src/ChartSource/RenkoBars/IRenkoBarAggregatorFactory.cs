/*
 * Creates a renko aggregator for a symbol and renko period; the initial quote is nullable, so
 * creation can proceed without one.
 */
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.ChartSource.RenkoBars
{
    public interface IRenkoBarAggregatorFactory
    {
        IRenkoBarAggregator Create(ISymbol symbolModel, RenkoFramePeriod renkoFramePeriod, ChartQuote? initialQuote);
    }
}
