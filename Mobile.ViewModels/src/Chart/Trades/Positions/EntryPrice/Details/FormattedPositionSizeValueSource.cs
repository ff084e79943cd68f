/*
 * Produces the formatted size text for one position by passing through the value of an inner
 * string source built from the position's symbol and size. On each position update, the inner
 * source is unsubscribed, disposed and rebuilt from the current symbol and size, and then this
 * source invalidates. When the inner source invalidates on its own, that invalidation is
 * forwarded. Dispose detaches from the position and disposes the inner source, which this class
 * owns.
 */
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details
{
    public class FormattedPositionSizeValueSource : ValueSourcePerDependency<string>
    {
        public FormattedPositionSizeValueSource(IPosition position, 
            IFormattedSizeValueSourceFactory formattedSizeValueSourceFactory)
        {
            _formattedSizeValueSourceFactory = formattedSizeValueSourceFactory;
            _position = position;
            _position.Updated += OnPositionUpdated;
            // The Updated handler is attached before the inner source exists, so a position update
            // raised during construction would reach a null _innerValueSource.
            _innerValueSource = CreateInnerValueSourceAndSubscribe();
        }

        private void OnInnerValueSourceInvalidated()
        {
            Invalidate();
        }

        private void OnPositionUpdated(IPosition position)
        {
            // Unsubscribing before disposing stops the old inner source from invalidating this one
            // after it has been replaced.
            UnsubscribeFromInnerValueSourceAndDispose();
            _innerValueSource = CreateInnerValueSourceAndSubscribe();
            Invalidate();
        }

        private IValueSourcePerDependency<string> CreateInnerValueSourceAndSubscribe()
        {
            // Symbol and size are read only here, so a change to either takes a new inner source
            // rather than a plain invalidate.
            var innerValueSource = _formattedSizeValueSourceFactory.Create(_position.Symbol, _position.Size);
            innerValueSource.Invalidated += OnInnerValueSourceInvalidated;
            return innerValueSource;
        }

        protected override string CalculateValue()
        {
            return _innerValueSource.Value;
        }

        private void UnsubscribeFromInnerValueSourceAndDispose()
        {
            _innerValueSource.Invalidated -= OnInnerValueSourceInvalidated;
            _innerValueSource.Dispose();
        }

        public override void Dispose()
        {
            _position.Updated -= OnPositionUpdated;
            UnsubscribeFromInnerValueSourceAndDispose();
            base.Dispose();
        }

        private readonly IFormattedSizeValueSourceFactory _formattedSizeValueSourceFactory;

        private readonly IPosition _position;

        private IValueSourcePerDependency<string> _innerValueSource;
    }
}
