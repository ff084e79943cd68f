/*
 * Wraps an existing position so the order-creation screen can show it with stop-loss and
 * take-profit values taken from two editing contexts rather than from the position itself. Most
 * properties read straight through to the wrapped position. StopLoss, TakeProfit and the stop-loss
 * flags are cached and recomputed whenever a context raises a change event. Each position update
 * or context change ends in RaiseUpdated, which fires both the plain Updated event and the
 * listener-based UpdatedEvent. The constructor subscribes to the position and both contexts, and
 * Dispose detaches those handlers.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Context;
using Mobile.Domain.Deals;
using Mobile.Domain.Listeners;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Trade;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    public sealed class ExistingPositionPrototype : IExistingPositionPrototype
    {
        /// <summary>
        /// Supplies every pass-through property, plus the side, symbol digits and entry price that
        /// both contexts use to convert between prices and pips.
        /// </summary>
        private readonly IPosition _position;
        /// <summary>
        /// Listener-based twin of Updated; both are fired together, so either way of subscribing
        /// sees the same changes.
        /// </summary>
        private readonly Event<IUpdatedEventListener> _updatedEvent;
        /// <summary>
        /// Holds stop-loss settings edited outside this class; StopLoss and the three stop-loss
        /// properties below mirror its state.
        /// </summary>
        private readonly IStopLossContext _stopLossContext;
        private readonly ITakeProfitContext _takeProfitContext;

        public event Action ProfitChanged;
        public event Action<IPosition> Updated;
        public event Action<IPosition> Recalculated;

        public IEvent<IUpdatedEventListener> UpdatedEvent => _updatedEvent;
        public long Id => _position.Id;

        public ProfitSign NetProfitSign => _position.NetProfitSign;
        public decimal? Pips => _position.Pips;

        public string SymbolName => _position.SymbolName;
        public TradeSide TradeSide => _position.TradeSide;
        public decimal UsedMargin => _position.UsedMargin;
        public decimal Volume => _position.Volume;
        public decimal? Stake => _position.Stake;
        public Size Size => _position.Size;
        public decimal Quantity => _position.Quantity;
        public decimal EntryPrice => _position.EntryPrice;
        public decimal? EstimatedClosePrice => _position.EstimatedClosePrice;
        public decimal Swap => _position.Swap;
        public Commissions Commissions => _position.Commissions;
        public int SymbolPipPosition => _position.SymbolPipPosition;
        public bool IsInvestment => _position.IsInvestment;
        public decimal PnlConversionFeeRate => _position.PnlConversionFeeRate;
        public IPositionProfits Profits => _position.Profits;
        public IDeferExchanger DeferExchanger => _position.DeferExchanger;
        public string Channel => _position.Channel;
        public List<AdditionalChannel> AdditionalChannel => _position.AdditionalChannel;
        public string Label => _position.Label;
        public string Comment => _position.Comment;
        public DateTime OpenTime => _position.OpenTime;
        public DateTime? CloseTime => _position.CloseTime;
        public PositionStatus Status => _position.Status;
        public DateTime UtcLastUpdateTime => _position.UtcLastUpdateTime;
        public ISymbol Symbol => _position.Symbol;

        /// <summary>
        /// These are cached from the contexts, not read from the position, and change only in
        /// UpdateTakeProfit and UpdateStopLoss.
        /// </summary>
        public decimal? TakeProfit { get; private set; }
        public decimal? StopLoss { get; private set; }

        public bool IsStopLossTrailing { get; private set; }
        public OrderTriggerMethod? StopLossTriggerMethod { get; private set; }
        public bool IsGuaranteedStopLoss { get; private set; }

        /// <summary>
        /// Subscribes first and then fills the cached values once, so StopLoss and TakeProfit are
        /// set as soon as construction ends; this initial fill raises no Updated.
        /// </summary>
        public ExistingPositionPrototype(IPosition position, IStopLossContext stopLossContext, ITakeProfitContext takeProfitContext)
        {
            _position = position;
            _stopLossContext = stopLossContext;
            _takeProfitContext = takeProfitContext;

            _updatedEvent = new Event<IUpdatedEventListener>();
            _position.Updated += OnPositionUpdated;

            _stopLossContext.IsEnabledChanged += OnStopLossValueChanged;
            _stopLossContext.PipsValueChanged += OnStopLossValueChanged;
            _stopLossContext.IsTrailingChanged += OnStopLossValueChanged;
            _stopLossContext.IsGuaranteedChanged += OnStopLossValueChanged;
            _stopLossContext.TriggerMethodChanged += OnStopLossValueChanged;
            _takeProfitContext.IsEnabledChanged += OnTakeProfitValueChanged;
            _takeProfitContext.PipsValueChanged += OnTakeProfitValueChanged;

            UpdateStopLoss();
            UpdateTakeProfit();
        }

        public event Action SpotPriceChanged;

        /// <summary>
        /// Does not set StopLoss directly: the price is passed to the context, which converts it
        /// using side, digits and entry price. If the context then raises a change event,
        /// OnStopLossValueChanged recomputes StopLoss and notifies listeners.
        /// </summary>
        public void ChangeStopLoss(decimal? priceValue)
        {
            _stopLossContext.SetPips(priceValue, TradeSide, Symbol.DigitsInfo, EntryPrice);
        }

        public void ChangeTakeProfit(decimal? priceValue)
        {
            _takeProfitContext.SetPips(priceValue, TradeSide, Symbol.DigitsInfo, EntryPrice);
        }

        /// <summary>
        /// Only forwards the notification; the cached stop-loss and take-profit values are not
        /// recomputed here and keep whatever the last context event produced.
        /// </summary>
        private void OnPositionUpdated(IPosition position)
        {
            RaiseUpdated();
        }

        private void OnTakeProfitValueChanged()
        {
            UpdateTakeProfit();
            RaiseUpdated();
        }

        /// <summary>
        /// Unlike UpdateStopLoss there is no IsEnabled check, so what a disabled take-profit yields
        /// depends on the context's GetPrice.
        /// </summary>
        private void UpdateTakeProfit()
        {
            TakeProfit = _takeProfitContext.GetPrice(TradeSide, Symbol.DigitsInfo, EntryPrice);
        }

        private void OnStopLossValueChanged()
        {
            UpdateStopLoss();
            RaiseUpdated();
        }

        /// <summary>
        /// A disabled stop loss resets all four fields, so a trailing flag, guaranteed flag or
        /// trigger method from an earlier enabled state does not linger.
        /// </summary>
        private void UpdateStopLoss()
        {
            if (!_stopLossContext.IsEnabled)
            {
                IsStopLossTrailing = false;
                IsGuaranteedStopLoss = false;
                StopLossTriggerMethod = null;
                StopLoss = null;
                return;
            }

            StopLoss = _stopLossContext.GetPrice(TradeSide, Symbol.DigitsInfo, EntryPrice);
            IsStopLossTrailing= _stopLossContext.IsTrailing;
            IsGuaranteedStopLoss = _stopLossContext.IsGuaranteed;
            StopLossTriggerMethod = _stopLossContext.TriggerMethod;
        }

        /// <summary>
        /// Updated passes this prototype, not the wrapped position, as its argument.
        /// </summary>
        private void RaiseUpdated()
        {
            Updated?.Invoke(this);
            _updatedEvent.ForEachListener(listener => listener.OnUpdated());
        }

        /// <summary>
        /// Removes exactly the handlers added in the constructor; until it runs, the position and
        /// contexts hold references to this object and keep calling its handlers.
        /// </summary>
        public void Dispose()
        {
            _position.Updated -= OnPositionUpdated;
            
            _stopLossContext.IsEnabledChanged -= OnStopLossValueChanged;
            _stopLossContext.PipsValueChanged -= OnStopLossValueChanged;
            _stopLossContext.IsTrailingChanged -= OnStopLossValueChanged;
            _stopLossContext.IsGuaranteedChanged -= OnStopLossValueChanged;
            _stopLossContext.TriggerMethodChanged -= OnStopLossValueChanged;

            _takeProfitContext.IsEnabledChanged -= OnTakeProfitValueChanged;
            _takeProfitContext.PipsValueChanged -= OnTakeProfitValueChanged;
        }
    }
}
