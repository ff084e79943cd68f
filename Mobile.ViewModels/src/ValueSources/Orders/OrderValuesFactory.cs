/*
 * Builds two kinds of main-thread value sources for an order. One gives the pips distance between
 * the order price and the live quote; the other gives the text of the time left until expiry. The
 * factory only keeps the injected services and hands them to each new source. The distance source
 * invalidates itself whenever the symbol's quotes change, and the duration source invalidates
 * itself once a second by posting from a threading timer onto the main thread. Each source belongs
 * to its caller, who must dispose it to stop quote listening or the timer.
 */
using System;
using System.Threading;
using Core.Tools.Threading;
using Core.Tools.Time;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Time;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Orders
{
    /// <summary>
    /// Holds no state besides the services, so one instance can create any number of independent
    /// sources.
    /// </summary>
    public class OrderValuesFactory : IOrderValuesFactory
    {
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly ITimeDistanceCalculator _timeDistanceCalculator;
        private readonly ILocalTimeService _localTimeService;
        private readonly ITimerFactory _timerFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public OrderValuesFactory(IPipsCalculationService pipsCalculationService, ITimeDistanceCalculator timeDistanceCalculator,
            ILocalTimeService localTimeService, ITimerFactory timerFactory, IMainThreadDispatcher mainThreadDispatcher)
        {
            _pipsCalculationService = pipsCalculationService;
            _timeDistanceCalculator = timeDistanceCalculator;
            _localTimeService = localTimeService;
            _timerFactory = timerFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        /// <summary>
        /// A null trigger method counts as not opposite, so the order's own side decides which
        /// quote is read.
        /// </summary>
        public IValueSourcePerDependency<decimal?> CreateCurrentDistanceValue(ISymbol symbol, TradeSide tradeSide, decimal price, OrderTriggerMethod? triggerMethod = null)
        {
            return new CurrentDistanceValueSource(symbol, tradeSide, price, triggerMethod, _pipsCalculationService);
        }

        /// <summary>
        /// The expiry is compared with the local now, so it must be given in local time.
        /// </summary>
        public IValueSourcePerDependency<string> CreateDurationValue(DateTime expiryDateTime)
        {
            return new DurationValueSource(expiryDateTime, _timeDistanceCalculator, _localTimeService, _timerFactory, _mainThreadDispatcher);
        }

        /// <summary>
        /// Pips between the price and the current quote of the side (the other side for the
        /// opposite trigger methods); null while that quote is missing.
        /// </summary>
        private sealed class CurrentDistanceValueSource : ValueSourcePerDependency<decimal?>, IQuotesChangedListener
        {
            private readonly ISymbol _symbol;
            private readonly TradeSide _tradeSide;
            private readonly decimal _price;
            private readonly OrderTriggerMethod? _triggerMethod;
            private readonly IPipsCalculationService _pipsCalculationService;

            /// <summary>
            /// The side, price and trigger method are fixed for the source's lifetime; only the
            /// symbol's quotes vary.
            /// </summary>
            public CurrentDistanceValueSource(ISymbol symbol, TradeSide tradeSide, decimal price, OrderTriggerMethod? triggerMethod,
                IPipsCalculationService pipsCalculationService) : base(ThreadKind.MainThread)
            {
                _symbol = symbol;
                _tradeSide = tradeSide;
                _price = price;
                _triggerMethod = triggerMethod;
                _pipsCalculationService = pipsCalculationService;
                // Subscribes at construction and unsubscribes only in Dispose, so an undisposed
                // source keeps being notified of quote changes.
                _symbol.QuotesChangedEvent.AddListener(this);
            }

            /// <summary>
            /// Any quote change of the symbol invalidates the value; the change flags are not
            /// inspected.
            /// </summary>
            public void OnQuotesChanged(ISymbol symbol, IQuoteChangedFlags quoteChangedFlags)
            {
                Invalidate();
            }

            protected override decimal? CalculateValue()
            {
                // Opposite trigger methods read the other side's quote. For example, a buy order
                // with OppositeTrade measures against Bid instead of Ask.
                var isOpposite = _triggerMethod == OrderTriggerMethod.OppositeTrade || _triggerMethod == OrderTriggerMethod.DoubleOppositeTrade;
                var side = isOpposite ? _tradeSide.Invert() : _tradeSide;
                // After any inversion, Buy reads Ask and every other side reads Bid.
                var quote = side == TradeSide.Buy ? _symbol.Ask : _symbol.Bid;
                // While that side has no quote, the value is null rather than a distance.
                if (quote == null)
                {
                    return null;
                }

                // The pips service converts the gap between the quote and the order price using
                // the symbol's pip size.
                return _pipsCalculationService.CalculateAbsoluteDistanceInPips(quote.Value.Value, _price, _symbol.DigitsInfo.PipSize);
            }

            public override void Dispose()
            {
                // Unsubscribing before base disposal means no later quote change reaches a
                // disposed source.
                _symbol.QuotesChangedEvent.RemoveListener(this);
                base.Dispose();
            }
        }

        /// <summary>
        /// Time left until the expiry as text ("1d 2h 3m"), refreshed every second; empty once
        /// the expiry has passed.
        /// </summary>
        private sealed class DurationValueSource : ValueSourcePerDependency<string>
        {
            /// <summary>
            /// Passed as both timing arguments of the threading timer, in milliseconds.
            /// </summary>
            private const int RefreshPeriodInMilliseconds = 1000;
            private readonly DateTime _expiryDateTime;
            private readonly ITimeDistanceCalculator _timeDistanceCalculator;
            private readonly ILocalTimeService _localTimeService;
            private readonly IMainThreadDispatcher _mainThreadDispatcher;
            private readonly IThreadingTimer _timer;
            /// <summary>
            /// Its token goes with every invalidation posted to the main thread and is cancelled in
            /// Dispose.
            /// </summary>
            private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

            public DurationValueSource(DateTime expiryDateTime, ITimeDistanceCalculator timeDistanceCalculator, ILocalTimeService localTimeService,
                ITimerFactory timerFactory, IMainThreadDispatcher mainThreadDispatcher) : base(ThreadKind.MainThread)
            {
                _expiryDateTime = expiryDateTime;
                _timeDistanceCalculator = timeDistanceCalculator;
                _localTimeService = localTimeService;
                _mainThreadDispatcher = mainThreadDispatcher;
                // The timer is created here and is stopped only by Dispose.
                _timer = timerFactory.CreateThreadingTimer(OnTimer, RefreshPeriodInMilliseconds, RefreshPeriodInMilliseconds);
            }

            private void OnTimer()
            {
                // The timer callback does not invalidate directly; it posts Invalidate to the main
                // thread, which is the thread kind given to the base.
                _mainThreadDispatcher.ExecuteAsync(Invalidate, DispatcherPriority.Normal, _cancellationTokenSource.Token);
            }

            protected override string CalculateValue()
            {
                var now = _localTimeService.LocalNow;
                // An expiry exactly equal to now already counts as passed and gives empty text.
                return _expiryDateTime <= now ? string.Empty : _timeDistanceCalculator.Calculate(now, _expiryDateTime).ToString();
            }

            public override void Dispose()
            {
                // Cancels pending posts first, then stops the timer, then disposes the base, so no
                // queued tick invalidates a disposed source.
                _cancellationTokenSource.Cancel();
                _timer.Dispose();
                base.Dispose();
            }
        }
    }
}
