/*
 * Creates a new RenkoBarAggregator on every call; the factory is registered as a singleton, so
 * callers get a fresh aggregator each time without holding brick state themselves.
 */
using Core.Container.Attributes;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.ChartSource.RenkoBars
{
    [Export(InstanceKind.Singleton, new[] { typeof(IRenkoBarAggregatorFactory) })]
    public class RenkoBarAggregatorFactory : IRenkoBarAggregatorFactory
    {
        public IRenkoBarAggregator Create(ISymbol symbolModel, RenkoFramePeriod renkoFramePeriod, ChartQuote? initialQuote)
        {
            return new RenkoBarAggregator(symbolModel, renkoFramePeriod, initialQuote);
        }
    }
}
