/*
 * Drives an order's entry-price line on the chart. Price, side, validity and colour are calculated
 * fields that are refreshed from events rather than polled. Price comes from the value source's
 * dirty override while the user drags, and from the order's stored entry price otherwise.
 * TouchDown seeds the override with the shown price, Scroll moves it, and CancelScroll clears it,
 * while TouchUp is left to subclasses to commit. Event handlers are attached in the constructor
 * and removed in Dispose, which also disposes the details view model this class created.
 */
using Core.Container;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    public abstract class OrderEntryPriceViewModelBase : ViewModel, IPendingOrderEntryPriceViewModel, ITradeEntryPriceViewModel
    {
        /// <summary>
        /// Holds the dragged, not-yet-committed price and whether it is valid. Its Invalidated
        /// event refreshes Price, and its IsValidValueChanged event refreshes validity and colour.
        /// </summary>
        private readonly IEntryPriceValidatableValueSource _entryPriceValidatableValueSource;


        private readonly ICalculatedField<bool> _isValidOrder;

        private readonly IOrder _order;

        private readonly ICalculatedField<ProtectionColor> _orderColorField;

        private readonly ICalculatedField<double> _price;
        private readonly ICalculatedField<TradeSide> _tradeSide;

        protected OrderEntryPriceViewModelBase(
            IOrder order,
            IPanelContext panelContext,
            IEntryPriceValidatableValueSource entryPriceValidatableValueSource,
            IFactory<IOrder, IPanelContext, IPendingOrderDetailsViewModel> pendingOrderDetailsViewModelFactory)
        {
            _order = order;
            PanelContext = panelContext;
            _entryPriceValidatableValueSource = entryPriceValidatableValueSource;
            _price = CalculatedFields.CreateCalculatedField(
                this,
                nameof(Price),
                GetEntryPrice);
            _tradeSide = CalculatedFields.CreateCalculatedField(
                this,
                nameof(TradeSide),
                () => _order.TradeSide);

            _isValidOrder = CalculatedFields.CreateCalculatedField(
                this,
                nameof(IsValidOrder),
                () => _entryPriceValidatableValueSource.IsValidValue);

            // The initial value calls GetOrderColor, which reads IsValidOrder and TradeSide. Those
            // properties read _isValidOrder and _tradeSide, so both fields must be assigned above
            // this line.
            _orderColorField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(OrderColor),
                GetOrderColor,
                GetOrderColor());

            // This instance creates the details view model, so it owns it and disposes it in
            // Dispose.
            PendingOrderDetails = pendingOrderDetailsViewModelFactory.Create(_order, panelContext);

            ColorsViewModel = PanelContext.ChartContext.ColorsViewModel;

            // Handlers are attached only after every calculated field exists, because each handler
            // refreshes those fields.
            _order.Updated += OnOrderUpdated;
            _entryPriceValidatableValueSource.Invalidated += OnEntryPriceValidatableInvalidated;
            _entryPriceValidatableValueSource.IsValidValueChanged += OnEntryPriceValidatableIsValidValueChanged;
        }

        public double Price => _price.Value;

        public TradeSide TradeSide => _tradeSide.Value;

        public IPendingOrderDetailsViewModel PendingOrderDetails { get; }

        public IPanelContext PanelContext { get; }

        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        public bool IsValidOrder => _isValidOrder.Value;

        public ProtectionColor OrderColor => _orderColorField.Value;

        public void TouchDown()
        {
            // Starts a drag from the price currently shown, so the line does not jump on touch.
            _entryPriceValidatableValueSource.SetDirtyValue(_price.Value);
        }

        public abstract void TouchUp();

        public virtual void Scroll(double price)
        {
            _entryPriceValidatableValueSource.SetDirtyValue(price);
        }

        public void CancelScroll()
        {
            ResetEntryPrice();
        }

        /// <summary>
        /// An invalid entry price shows as Disabled whatever the side; a valid one takes the colour
        /// of its trade side.
        /// </summary>
        private ProtectionColor GetOrderColor()
        {
            if (!IsValidOrder)
            {
                return ProtectionColor.Disabled;
            }

            return TradeSide.ToProtectionColor();
        }

        /// <summary>
        /// Colour depends on validity, so both fields are refreshed together.
        /// </summary>
        private void OnEntryPriceValidatableIsValidValueChanged()
        {
            _isValidOrder.Refresh();
            _orderColorField.Refresh();
        }

        /// <summary>
        /// Raised when the dirty value changes. Only Price is refreshed here, because validity
        /// changes arrive on their own event.
        /// </summary>
        private void OnEntryPriceValidatableInvalidated()
        {
            _price.Refresh();
        }

        /// <summary>
        /// For example, with an override of 1.2345 this returns 1.2345. With no override (null), it
        /// returns the order's decimal EntryPrice cast to double.
        /// </summary>
        private double GetEntryPrice()
        {
            var priceOverride = _entryPriceValidatableValueSource.Value;
            if (priceOverride != null)
            {
                return priceOverride.Value;
            }

            return (double)_order.EntryPrice;
        }

        /// <summary>
        /// Clearing the override to null makes GetEntryPrice fall back to the order's stored entry
        /// price.
        /// </summary>
        protected void ResetEntryPrice()
        {
            _entryPriceValidatableValueSource.SetDirtyValue(null);
        }

        /// <summary>
        /// An order update can change both side and entry price. Colour depends on side, so it is
        /// refreshed as well.
        /// </summary>
        private void OnOrderUpdated()
        {
            _tradeSide.Refresh();
            _price.Refresh();
            _orderColorField.Refresh();
        }

        public void Dispose()
        {
            _order.Updated -= OnOrderUpdated;
            _entryPriceValidatableValueSource.Invalidated -= OnEntryPriceValidatableInvalidated;
            _entryPriceValidatableValueSource.IsValidValueChanged -= OnEntryPriceValidatableIsValidValueChanged;
            PendingOrderDetails.Dispose();
        }
    }
}
