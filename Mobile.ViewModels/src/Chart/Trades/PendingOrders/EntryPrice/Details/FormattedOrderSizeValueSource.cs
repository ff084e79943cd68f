/*
 * Owns an inner formatted size source made from the order's symbol and submitted size, and
 * replaces it as the order changes. Two events drive recalculation. The order's Updated swaps the
 * inner source first. The inner source's Invalidated is passed on as it is. Dispose removes both
 * handlers and disposes the inner source still held.
 */
using Core.Tools.Threading;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice.Details;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.Details
{
    /// <summary>
    /// Formatted submitted size of a pending order; the inner source is rebuilt on every order
    /// update so the text follows size changes.
    /// </summary>
    public class FormattedOrderSizeValueSource : ValueSourcePerDependency<string>
    {
        private readonly IFormattedSizeValueSourceFactory _formattedSizeValueSourceFactory;
        private readonly IOrder _order;
        /// <summary>
        /// Disposed whenever it is replaced and again in Dispose; it is set in the constructor and
        /// never left null.
        /// </summary>
        private IValueSourcePerDependency<string> _innerValueSource;

        public FormattedOrderSizeValueSource(IOrder order, IFormattedSizeValueSourceFactory formattedSizeValueSourceFactory)
            : base(ThreadKind.Main)
        {
            _order = order;
            _formattedSizeValueSourceFactory = formattedSizeValueSourceFactory;
            _order.Updated += OnOrderUpdated;
            _innerValueSource = CreateInnerValueSourceAndSubscribe();
        }

        /// <summary>
        /// The text comes entirely from the inner source; nothing is formatted here.
        /// </summary>
        protected override string CalculateValue()
        {
            return _innerValueSource.Value;
        }

        private void OnOrderUpdated()
        {
            // The old source is unsubscribed and disposed before the new one is made, so it cannot
            // invalidate this value later. Invalidate comes last, so recalculation reads the new
            // source.
            UnsubscribeFromInnerValueSourceAndDispose();
            _innerValueSource = CreateInnerValueSourceAndSubscribe();
            Invalidate();
        }

        private void OnInnerValueSourceInvalidated()
        {
            Invalidate();
        }

        private IValueSourcePerDependency<string> CreateInnerValueSourceAndSubscribe()
        {
            var innerValueSource = _formattedSizeValueSourceFactory.Create(_order.Symbol, _order.SubmittedSize);
            innerValueSource.Invalidated += OnInnerValueSourceInvalidated;
            return innerValueSource;
        }

        private void UnsubscribeFromInnerValueSourceAndDispose()
        {
            _innerValueSource.Invalidated -= OnInnerValueSourceInvalidated;
            _innerValueSource.Dispose();
        }

        public override void Dispose()
        {
            _order.Updated -= OnOrderUpdated;
            UnsubscribeFromInnerValueSourceAndDispose();
            base.Dispose();
        }
    }
}
