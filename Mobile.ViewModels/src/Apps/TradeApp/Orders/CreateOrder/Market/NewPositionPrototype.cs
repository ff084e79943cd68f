/*
 * Presents the market order being composed as a read-only position that is not yet open, so code
 * written for positions can display and edit it. Size, side and comment are read live from the
 * form contexts, while stop loss and take profit are derived from them. Values that only exist
 * after opening, such as margin, swap, pips, times and profits, are fixed placeholders. The
 * constructor subscribes to the contexts and the symbol. Quote and side changes recompute entry
 * price, then stop loss, then take profit, and only then raise Updated. Dispose detaches those
 * handlers.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Deals;
using Mobile.Domain.Exchangers;
using Mobile.Domain.Listeners;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.TestInstrumentation;
using Mobile.Domain.Trade;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market
{
    public sealed class NewPositionPrototype : MemoryTrackingObject, INewPositionPrototype
    {
        /// <summary>
        /// Id always returns this fixed value for the prototype.
        /// </summary>
        public const int PrototypeId = -1;
        /// <summary>
        /// Used as EntryPrice when the symbol has no quote on the needed side, in which case stop
        /// loss and take profit are computed against 0.
        /// </summary>
        public const int DefaultEntryPrice = 0;

        private readonly ICommentContext _commentContext;
        private readonly ISizeContext _sizeContext;
        private readonly IStopLossContext _stopLossContext;
        private readonly ITakeProfitContext _takeProfitContext;
        private readonly IContext<TradeSide> _tradeSideContext;
        /// <summary>
        /// Backs UpdatedEvent. RaiseUpdated notifies listeners registered here alongside the
        /// Updated C# event.
        /// </summary>
        private readonly Event<IUpdatedEventListener> _updatedEvent;
        
        public List<AdditionalChannel> AdditionalChannel { get; } = new List<AdditionalChannel>();

        public long Id
        {
            get
            {
                return PrototypeId;
            }
        }

        public string SymbolName
        {
            get
            {
                return Symbol.Name;
            }
        }

        public TradeSide TradeSide
        {
            get
            {
                return _tradeSideContext.Value;
            }
        }

        public decimal UsedMargin
        {
            get
            {
                return 0;
            }
        }

        public decimal Volume
        {
            get
            {
                return _sizeContext.Value.Volume;
            }
        }

        /// <summary>
        /// Stake is reported only for sizes of kind DomainSizeKind.Value and is null for any other
        /// Size.Kind.
        /// </summary>
        public decimal? Stake
        {
            get
            {
                if (Size.Kind != DomainSizeKind.Value)
                    return null;
                return _sizeContext.Value.Stake;
            }
        }

        public Size Size
        {
            get
            {
                return _sizeContext.Value;
            }
        }

        /// <summary>
        /// Only UpdateEntryPrice sets this. Stop loss and take profit are derived from it, so it
        /// must be refreshed before them.
        /// </summary>
        public decimal EntryPrice
        {
            get;
            private set;
        }

        public decimal? EstimatedClosePrice
        {
            get
            {
                return null;
            }
        }

        public decimal Swap
        {
            get
            {
                return 0;
            }
        }

        public Commissions Commissions { get; }

        public int SymbolPipPosition
        {
            get
            {
                return Symbol.DigitsInfo.PipPosition;
            }
        }

        public bool IsInvestment
        {
            get
            {
                return false;
            }
        }

        public decimal PnlConversionFeeRate
        {
            get
            {
                return 1;
            }
        }

        public IPositionProfits Profits { get; }

        public DateTime UtcLastUpdateTime
        {
            get
            {
                return DateTime.MinValue;
            }
        }

        public decimal Quantity
        {
            get
            {
                return _sizeContext.Value.Quantity;
            }
        }

        public string Channel { get; }

        public string Label { get; }

        public string Comment
        {
            get
            {
                return _commentContext.Value;
            }
        }

        public DateTime OpenTime
        {
            get
            {
                return DateTime.MinValue;
            }
        }

        public DateTime? CloseTime
        {
            get
            {
                return null;
            }
        }

        public PositionStatus Status
        {
            get
            {
                return PositionStatus.Opened;
            }
        }

        /// <summary>
        /// TakeProfit and StopLoss are computed by the contexts' GetPrice from the side, the digits
        /// info and EntryPrice. They change only through UpdateTakeProfit and UpdateStopLoss.
        /// </summary>
        public decimal? TakeProfit { get; private set; }

        public decimal? StopLoss { get; private set; }

        public ProfitSign NetProfitSign
        {
            get
            {
                return ProfitSign.Unknown;
            }
        }

        public decimal? Pips
        {
            get
            {
                return null;
            }
        }

        public IDeferExchanger DeferExchanger { get; }

        public ISymbol Symbol { get; }

        public event Action ProfitChanged;
        public event Action<IPosition> Updated;
        public event Action<IPosition> Recalculated;

        /// <summary>
        /// The prototype's state comes from the contexts, so this method and the three update
        /// methods after it throw NotSupportedException.
        /// </summary>
        public void UpdateCalculatedValues(IPositionCalculatedValues positionCalculatedValues, IPositionProfits profits)
        {
            throw new NotSupportedException();
        }

        public PositionUpdatedFieldsEnum Update(IPosition position)
        {
            throw new NotSupportedException();
        }

        public void UpdateTrailingStopLoss(decimal stopPrice)
        {
            throw new NotSupportedException();
        }

        public void UpdateUsedMargin(decimal usedMargin)
        {
            throw new NotSupportedException();
        }
        
        public event Action SpotPriceChanged;

        /// <summary>
        /// UpdateStopLoss copies the trailing flag, the guaranteed flag and the trigger method from
        /// the stop-loss context, and resets them when stop loss is disabled.
        /// </summary>
        public bool IsStopLossTrailing { get; private set; }

        public OrderTriggerMethod? StopLossTriggerMethod { get; private set; }

        public bool IsGuaranteedStopLoss { get; private set; }

        public NewPositionPrototype(ISymbol symbol, 
        IContext<TradeSide> tradeSideContext, 
        ISizeContext sizeContext, 
        IDepositDeferExchangerWrapperFactory deferExchangerFactory, 
        IStopLossContext stopLossContext, 
        ITakeProfitContext takeProfitContext, 
        ICommentContext commentContext)
        {
            Symbol = symbol;
            _tradeSideContext = tradeSideContext;
            _sizeContext = sizeContext;
            _stopLossContext = stopLossContext;
            _takeProfitContext = takeProfitContext;
            _commentContext = commentContext;
            Commissions = new Commissions(0m, 0m, 0m);
            Profits = new PositionProfits();
            Channel = String.Empty;
            Label = String.Empty;
            _updatedEvent = new Event<IUpdatedEventListener>();
            // Creates an exchanger for the symbol's quote asset; the prototype owns it and
            // disposes of it in Dispose.
            DeferExchanger = deferExchangerFactory.CreateExchangerForFromAsset(Symbol.QuoteAsset);
            // Every handler attached here has a matching removal in Dispose. While they are
            // attached, the contexts and the symbol hold a reference to this object.
            _sizeContext.ValueChanged += OnSizeChanged;
            _tradeSideContext.ValueChanged += OnTradeSideChanged;
            Symbol.QuotesChanged += OnQuotesChanged;
            Symbol.Updated += OnSymbolUpdated;
            _stopLossContext.IsEnabledChanged += OnStopLossValueChanged;
            _stopLossContext.PipsValueChanged += OnStopLossValueChanged;
            _stopLossContext.IsTrailingChanged += OnStopLossValueChanged;
            _stopLossContext.IsGuaranteedChanged += OnStopLossValueChanged;
            _stopLossContext.TriggerMethodChanged += OnStopLossValueChanged;
            _takeProfitContext.IsEnabledChanged += OnTakeProfitValueChanged;
            _takeProfitContext.PipsValueChanged += OnTakeProfitValueChanged;
            _commentContext.ValueChanged += RaiseUpdated;
            // Initial values are computed without raising Updated. Entry price goes first because
            // stop loss and take profit read it.
            UpdateEntryPrice();
            UpdateStopLoss();
            UpdateTakeProfit();
        }
        
        /// <summary>
        /// Converts a price into the context's pip setting using the current side, digits info and
        /// EntryPrice. StopLoss is not set here; OnStopLossValueChanged refreshes it if the context
        /// reports a change.
        /// </summary>
        public void ChangeStopLoss(decimal? priceValue)
        {
            _stopLossContext.SetPips(priceValue, TradeSide, Symbol.DigitsInfo, EntryPrice);
        }
        
        public void ChangeTakeProfit(decimal? priceValue)
        {
            _takeProfitContext.SetPips(priceValue, TradeSide, Symbol.DigitsInfo, EntryPrice);
        }
        private void OnTakeProfitValueChanged()
        {
            UpdateTakeProfit();
            RaiseUpdated();
        }

        /// <summary>
        /// Whatever GetPrice returns for the current side, digits info and entry price becomes
        /// TakeProfit, including null.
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
        /// When stop loss is disabled, all four stop-loss properties are cleared together: StopLoss
        /// becomes null, both flags become false and there is no trigger method.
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
            IsStopLossTrailing = _stopLossContext.IsTrailing;
            IsGuaranteedStopLoss = _stopLossContext.IsGuaranteed;
            StopLossTriggerMethod = _stopLossContext.TriggerMethod;
        }

        private void UpdateEntryPrice()
        {
            // A Buy enters at the ask and any other side at the bid. For example, with bid 1.1000
            // and ask 1.1002 a Buy gets EntryPrice 1.1002. A missing quote falls back to
            // DefaultEntryPrice.
            var entryPrice = TradeSide == TradeSide.Buy ? Symbol.Ask : Symbol.Bid;
            EntryPrice = entryPrice?.Value ?? DefaultEntryPrice;
        }

        /// <summary>
        /// Recomputes stop loss and take profit from the symbol's current digits info; EntryPrice
        /// is left as it is.
        /// </summary>
        private void OnSymbolUpdated()
        {
            UpdateStopLoss();
            UpdateTakeProfit();
        }

        /// <summary>
        /// A quote move changes EntryPrice, so the protection prices that depend on it are
        /// recomputed after it and before listeners are notified.
        /// </summary>
        private void OnQuotesChanged(QuoteType obj)
        {
            UpdateEntryPrice();
            UpdateStopLoss();
            UpdateTakeProfit();
            RaiseUpdated();
        }

        /// <summary>
        /// Switching side swaps ask for bid, and both protection prices take the side as input, so
        /// the order of steps matches the quote handler.
        /// </summary>
        private void OnTradeSideChanged()
        {
            UpdateEntryPrice();
            UpdateStopLoss();
            UpdateTakeProfit();
            RaiseUpdated();
        }

        /// <summary>
        /// Notifies both the Updated event and the UpdatedEvent listeners. Size and comment changes
        /// call this directly because they leave the computed prices unchanged.
        /// </summary>
        private void RaiseUpdated()
        {
            Updated?.Invoke(this);
            _updatedEvent.ForEachListener(listener => listener.OnUpdated());
        }

        private void OnSizeChanged()
        {
            RaiseUpdated();
        }

        public IEvent<IUpdatedEventListener> UpdatedEvent => _updatedEvent;

        #region IDisposable

        /// <summary>
        /// Disposes of the exchanger and detaches every handler added in the constructor, after
        /// which the prototype no longer follows the form.
        /// </summary>
        public void Dispose()
        {
            DeferExchanger.Dispose();
            _sizeContext.ValueChanged -= OnSizeChanged;
            _tradeSideContext.ValueChanged -= OnTradeSideChanged;
            Symbol.QuotesChanged -= OnQuotesChanged;
            Symbol.Updated -= OnSymbolUpdated;
            _stopLossContext.IsEnabledChanged -= OnStopLossValueChanged;
            _stopLossContext.PipsValueChanged -= OnStopLossValueChanged;
            _stopLossContext.IsTrailingChanged -= OnStopLossValueChanged;
            _stopLossContext.IsGuaranteedChanged -= OnStopLossValueChanged;
            _stopLossContext.TriggerMethodChanged -= OnStopLossValueChanged;
            _takeProfitContext.IsEnabledChanged -= OnTakeProfitValueChanged;
            _takeProfitContext.PipsValueChanged -= OnTakeProfitValueChanged;
            _commentContext.ValueChanged -= RaiseUpdated;
        }

        #endregion
    }
}
