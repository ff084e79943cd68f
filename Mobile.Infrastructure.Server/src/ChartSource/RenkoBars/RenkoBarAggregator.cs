/*
 * Turns a stream of bid quotes into fixed-height renko bricks. The constructor seeds the brick
 * range as [start bid, start bid + height] from the initial quote. Each Apply rounds the bid to
 * the symbol's digits, emits one brick for every full height crossed above the high edge or below
 * the low edge, and moves the range to follow. Completed bricks collect in a buffer until Flush
 * hands them out, optionally together with the in-progress brick, and clears the buffer.
 */
using System;
using Common.Domain.Basic;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Symbols;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource.RenkoBars
{
    public class RenkoBarAggregator : IRenkoBarAggregator
    {
        #region Fields

        /// <summary>
        /// Upper bound on the bricks one quote may build, and also the initial capacity of the
        /// brick buffer.
        /// </summary>
        private const int BarCountPerQuoteLimit = 1000;

        private readonly TrendBarsSourceData _collectedData;
        private readonly DigitsInfo _digitsInfo;
        private readonly decimal _height;
        private decimal _liveClose;
        private bool _liveIsNewBar;
        private decimal _liveOpen;
        private DateTime _liveOpenTime;
        private int _liveVolume;
        private decimal _previousHighPrice;
        private decimal _previousLowPrice;

        #endregion

        #region Constructors

        public RenkoBarAggregator(ISymbol symbolModel, RenkoFramePeriod renkoFramePeriod, ChartQuote? initialQuote)
        {
            if (initialQuote != null)
            {
                // An initial quote must carry a bid. A null initial quote leaves the aggregator
                // inert, because Apply returns early while the live open time is MinValue.
                if (initialQuote.Value.Bid == null)
                {
                    throw new InvalidOperationException();
                }
            }

            _digitsInfo = symbolModel.DigitsInfo;
            _height = renkoFramePeriod.ToPriceHeight(symbolModel);

            // Volume counts the quotes in the live brick, starting at 1 for the quote that opened
            // it.
            _liveVolume = 1;

            if (initialQuote != null)
            {
                _previousLowPrice = _digitsInfo.RoundPrice((decimal)initialQuote.Value.Bid);
                _previousHighPrice = _previousLowPrice + _height;
                _liveOpenTime = initialQuote.Value.Time;
            }
            else
            {
                _previousLowPrice = default(decimal);
                _previousHighPrice = default(decimal);
                _liveOpenTime = DateTime.MinValue;
            }

            _collectedData = new TrendBarsSourceData(BarCountPerQuoteLimit);
        }

        #endregion

        #region Methods

        public void Apply(ChartQuote chartQuote)
        {
            if (_liveOpenTime == DateTime.MinValue)
            {
                return;
            }

            // A quote at or before the live open time is moved to 1 ms after it, so a live open
            // time set further down is later than the previous one.
            if (_liveOpenTime >= chartQuote.Time)
            {
                chartQuote = new ChartQuote(_liveOpenTime.AddMilliseconds(1), chartQuote.Bid, chartQuote.Ask, chartQuote.IsTrustedServerTime);
            }

            if (chartQuote.Bid == null)
            {
                return;
            }

            var bid = _digitsInfo.RoundPrice((decimal)chartQuote.Bid);

            // Until a brick edge is crossed, the live brick opens and closes at the latest bid.
            _liveOpen = bid;
            _liveClose = bid;
            _liveVolume += 1;

            var builtBarCount = 0;

            // Example with height 10 and range [100, 110]: a bid of 135 builds bricks 110→120 and
            // 120→130, which leaves high 130 and low 120. Because 135 is still above 130, the live
            // brick opens at 130 and closes at 135.
            if (bid > _previousHighPrice)
            {
                builtBarCount = CollectBars(ref _previousHighPrice, _height, tp => tp <= bid);
                _previousLowPrice = _previousHighPrice - _height;

                if (bid > _previousHighPrice)
                {
                    _liveOpen = _previousHighPrice;
                }
            }
            else if (bid < _previousLowPrice)
            {
                builtBarCount = CollectBars(ref _previousLowPrice, -_height, tp => tp >= bid);
                _previousHighPrice = _previousLowPrice + _height;

                if (bid < _previousLowPrice)
                {
                    _liveOpen = _previousLowPrice;
                }
            }

            // The count is checked after CollectBars returns. GetRenkoBarsHistoryPromise catches
            // the exception and reports a failure.
            if (builtBarCount > BarCountPerQuoteLimit)
            {
                throw new OverflowException("Too many bars generated for one quote.");
            }

            // A crossing starts a new live brick at this quote's time, resets the volume to 1 and
            // flags the brick as new for the next Flush.
            if (builtBarCount > 0)
            {
                _liveIsNewBar = true;
                _liveOpenTime = chartQuote.Time;
                _liveVolume = 1;
            }
        }

        public IAggregateResult Flush(bool withLive)
        {
            // Collected bricks go into a new container before the buffer is cleared. The extra
            // slot leaves room for the live brick.
            var result = new TrendBarsSourceData(_collectedData.Count + 1);
            result.AddRange(_collectedData);

            // The live brick is appended only when requested and once a live open time exists; its
            // high and low are the larger and smaller of its open and close.
            if (withLive && _liveOpenTime > DateTime.MinValue)
            {
                result.Add(new DateTimeKey(_liveOpenTime, 0), (double)_liveOpen, (double)Math.Max(_liveOpen, _liveClose), (double)Math.Min(_liveOpen, _liveClose), (double)_liveClose, _liveVolume);
            }

            _collectedData.Clear();
            result.Freeze();

            // Kept until this Flush, so that a later quote cannot hide a brick opened since the last one.
            var isNewBar = withLive && _liveIsNewBar;
            _liveIsNewBar = false;

            return new AggregateResult(result, isNewBar);
        }

        public ChartQuote GetLiveQuote()
        {
            // The reported bid is the low edge of the current brick range, not the last bid, and
            // the quote is marked as not trusted server time.
            return new ChartQuote(_liveOpenTime, (double)_previousLowPrice, null, false);
        }

        /// <summary>
        /// Steps from basePrice by heightWithDirection for as long as canBuild accepts the next
        /// edge. Each step adds one brick keyed by the live open time with indexes 0, 1, 2 and so
        /// on, and basePrice ends at the last built edge. A negative height builds falling bricks.
        /// </summary>
        private int CollectBars(ref decimal basePrice, decimal heightWithDirection, Func<decimal, bool> canBuild)
        {
            var result = 0;
            var nextPrice = basePrice + heightWithDirection;
            while (canBuild(nextPrice))
            {
                _collectedData.Add(new DateTimeKey(_liveOpenTime, result), (double)basePrice, (double)Math.Max(basePrice, nextPrice), (double)Math.Min(basePrice, nextPrice), (double)nextPrice, _liveVolume);
                basePrice = nextPrice;
                nextPrice += heightWithDirection;
                result++;
            }

            return result;
        }

        #endregion
    }
}
