/*
 * Gives, on the main thread, the daily price deviation of whichever symbol the symbol context
 * currently holds. It keeps one inner per-symbol source made by the factory and forwards that
 * source's Invalidated event to its own Invalidate. The inner source is rebuilt on every context
 * change.
 */
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Symbols.DailyChange
{
    /// <summary>
    /// Daily change of the context symbol; the inner source is replaced when the symbol changes.
    /// </summary>
    public class DailyChangeContextValueSource : ValueSourcePerDependency<PriceDeviation?>, IDailyChangeValueSource
    {
        private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;
        private readonly ISymbolContext _symbolContext;
        /// <summary>
        /// Null while the context holds no symbol; the source is owned here and disposed when it is
        /// replaced.
        /// </summary>
        private IValueSourcePerDependency<PriceDeviation?> _dailyChangeValueSource;

        public DailyChangeContextValueSource(ISymbolContext symbolContext, IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory)
            : base(ThreadKind.Main)
        {
            _symbolContext = symbolContext;
            _priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
            _symbolContext.ValueChanged += OnSymbolChanged;

            RecreateDailyChangeValueSource();
        }

        private void OnSymbolChanged()
        {
            RecreateDailyChangeValueSource();
            // Invalidate runs only after the swap, so the recalculation reads the new inner
            // source.
            Invalidate();
        }

        private void RecreateDailyChangeValueSource()
        {
            if (_dailyChangeValueSource != null)
            {
                // Unhook before disposing, so the old source can no longer invalidate this one.
                _dailyChangeValueSource.Invalidated -= Invalidate;
                _dailyChangeValueSource.Dispose();
            }

            _dailyChangeValueSource = _symbolContext.Value == null ? null : _priceDeviationValueSourceFactory.CreateDailyChange(_symbolContext.Value);

            if (_dailyChangeValueSource != null)
            {
                _dailyChangeValueSource.Invalidated += Invalidate;
            }
        }

        protected override PriceDeviation? CalculateValue()
        {
            // Null when the context has no symbol.
            return _dailyChangeValueSource?.Value;
        }

        public override void Dispose()
        {
            // Detach from the context first, so teardown cannot trigger a rebuild.
            _symbolContext.ValueChanged -= OnSymbolChanged;

            if (_dailyChangeValueSource != null)
            {
                _dailyChangeValueSource.Invalidated -= Invalidate;
                _dailyChangeValueSource.Dispose();
                _dailyChangeValueSource = null;
            }

            base.Dispose();
        }
    }
}
