/*
 * Creates spread value sources from VWAP quotes. Each source receives the given symbol and size
 * contexts along with the VWAP quote value source factory injected here.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Symbols.Vwap.ValueSources.ContextWrappers;

namespace Mobile.ViewModels.Symbols.Vwap.ValueSources
{
    [Export(typeof(ISpreadFromVwapQuoteValueSourceFactory))]
    public sealed class SpreadFromVwapQuoteValueSourceFactory : ISpreadFromVwapQuoteValueSourceFactory
    {
        #region Constructors

        public SpreadFromVwapQuoteValueSourceFactory(IVwapQuoteValueSourceFactory vwapQuoteValueSourceFactory)
        {
            _vwapQuoteValueSourceFactory = vwapQuoteValueSourceFactory;
        }
        #endregion

        #region Fields

        private readonly IVwapQuoteValueSourceFactory _vwapQuoteValueSourceFactory;
        #endregion

        #region ISpreadFromVwapQuoteValueSourceFactory Members
        public IValueSourcePerDependency<decimal?> Create(ISymbolContext symbolContext, ISizeContext sizeContext)
        {
            // Each call builds a new source with its own ask and bid wrappers. The caller owns the
            // source, and disposing it releases both wrappers and their handlers.
            return new SpreadFromVwapQuoteValueSource(symbolContext, sizeContext, _vwapQuoteValueSourceFactory);
        }
        #endregion
    }
}
