/*
 * Gives a value source for the current guaranteed stop loss distance that follows whichever symbol
 * a symbol context holds. Each wrapper keeps one per-symbol source at a time. It forwards that
 * source's invalidations and replaces the source when the symbol changes. Its value is null while
 * no symbol is set. Disposing the wrapper stops following the context and disposes the inner
 * source.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl
{
    [Export(InstanceKind.Transient, typeof(ICurrentGslDistanceValueSourceWrapperFactory))]
    public class CurrentGslDistanceValueSourceWrapperFactory : ICurrentGslDistanceValueSourceWrapperFactory
    {
        private readonly IFactory<ISymbol, ICurrentGslDistanceValueSource> _currentGslDistanceValueSourceFactory;

        public CurrentGslDistanceValueSourceWrapperFactory(IFactory<ISymbol, ICurrentGslDistanceValueSource> currentGslDistanceValueSourceFactory)
        {
            _currentGslDistanceValueSourceFactory = currentGslDistanceValueSourceFactory;
        }

        /// <summary>
        /// Each call returns a separate wrapper with its own subscription and inner source.
        /// </summary>
        public IValueSourcePerDependency<decimal?> Create(ISymbolContext symbolContext)
        {
            return new Wrapper(symbolContext, _currentGslDistanceValueSourceFactory);
        }

        /// <summary>
        /// Holds the source of the context's current symbol and swaps it when the symbol changes.
        /// </summary>
        private sealed class Wrapper : ValueSourcePerDependency<decimal?>
        {
            private readonly ISymbolContext _symbolContext;
            private readonly IFactory<ISymbol, ICurrentGslDistanceValueSource> _factory;
            private ICurrentGslDistanceValueSource _current;

            public Wrapper(ISymbolContext symbolContext, IFactory<ISymbol, ICurrentGslDistanceValueSource> factory)
                : base(ThreadKind.Main)
            {
                _symbolContext = symbolContext;
                _factory = factory;
                _symbolContext.ValueChanged += OnSymbolChanged;
                // Attaching in the constructor makes the value available for the symbol that is
                // already set, not just after the first change.
                Attach();
            }

            private void Attach()
            {
                var symbol = _symbolContext.Value;
                // No source is created for a null symbol, which is why every later use checks
                // _current.
                _current = symbol == null ? null : _factory.Create(symbol);
                if (_current != null)
                {
                    // Forwarding the inner source's invalidation makes the wrapper recalculate
                    // whenever the distance for the current symbol changes.
                    _current.Invalidated += Invalidate;
                }
            }

            private void Detach()
            {
                if (_current != null)
                {
                    _current.Invalidated -= Invalidate;
                    // The old source is unsubscribed and disposed before being dropped. Each
                    // symbol switch therefore leaves only one live source.
                    _current.Dispose();
                    _current = null;
                }
            }

            private void OnSymbolChanged()
            {
                Detach();
                Attach();
                // An explicit invalidation is needed because swapping the source changes the value
                // without the new source raising anything.
                Invalidate();
            }

            protected override decimal? CalculateValue()
            {
                // Null both when no symbol is set and when the current source has no value.
                return _current?.Value;
            }

            public override void Dispose()
            {
                // Unsubscribing first stops a late symbol change from attaching a new source
                // during teardown.
                _symbolContext.ValueChanged -= OnSymbolChanged;
                Detach();
                base.Dispose();
            }
        }
    }
}
