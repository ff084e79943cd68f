/*
 * Builds range bars from live quotes. Each bar stays open until a rounded bid moves more than the
 * range height above its low or below its high; the bar then closes at that limit and a new bar
 * opens at the bid. The constructor seeds the live bar from an optional trend bar, and without one
 * Apply ignores every quote. Flush returns the stored closed bars plus the live bar, empties the
 * store and reports whether a bar opened since the previous Flush.
 */
using System;
using Common.Domain.Basic;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource.RangeBars
{
	public class RangeBarAggregator : IRangeBarAggregator
	{
		private readonly TrendBarsSourceData _collectedData;
		private readonly DigitsInfo _digitsInfo;
		private readonly decimal _height;
		private decimal _liveClose;
		private decimal _liveHigh;
		private bool _liveIsNewBar;
		private decimal _liveLow;
		private decimal _liveOpen;
		private DateTimeKey _liveOpenTime;
		private long _liveVolume;

		public RangeBarAggregator(
			ISymbol symbolModel,
			RangeFramePeriod rangeFramePeriod,
			[CanBeNull] TrendBar liveTrendBar)
		{
			_digitsInfo = symbolModel.DigitsInfo;
			_height = rangeFramePeriod.ToPriceHeight(symbolModel);

			if (liveTrendBar != null)
			{
				_liveOpenTime = liveTrendBar.OpenDateTime;
				// Prices are rounded to the symbol's digits so the limit checks in Apply compare
				// at the same precision as the rounded bids.
				_liveOpen = _digitsInfo.RoundPrice((decimal)liveTrendBar.Open);
				_liveHigh = _digitsInfo.RoundPrice((decimal)liveTrendBar.High);
				_liveLow = _digitsInfo.RoundPrice((decimal)liveTrendBar.Low);
				_liveClose = _digitsInfo.RoundPrice((decimal)liveTrendBar.Close);
				_liveVolume = liveTrendBar.TickVolume;
			}
			else
			{
				_liveOpenTime = DateTimeKey.MinValue;
				_liveOpen = default(decimal);
				_liveHigh = default(decimal);
				_liveLow = default(decimal);
				_liveClose = default(decimal);
				_liveVolume = 0L;
			}
			_collectedData = new TrendBarsSourceData(10);
		}

		public void Apply(ChartQuote chartQuote)
		{
			if (_liveOpenTime == DateTimeKey.MinValue)
				return;

			// A quote not later than the live bar's open is moved to 1 ms after it, so a bar
			// opened from it keeps open times increasing.
			if (_liveOpenTime.DateTime >= chartQuote.Time)
				chartQuote = new ChartQuote(_liveOpenTime.DateTime.AddMilliseconds(1), chartQuote.Bid, chartQuote.Ask, chartQuote.IsTrustedServerTime);

			if (chartQuote.Bid == null)
			{
				return;
			}

			var bid = _digitsInfo.RoundPrice((decimal)chartQuote.Bid.Value);
			// Example: low 1.1000, high 1.1006 and height 0.0010 give limits 1.1010 and 1.0996; a
			// bid of 1.1012 closes the bar with high and close 1.1010, and a new bar opens at
			// 1.1012.
			var upperLimit = _liveLow + _height;
			var lowerLimit = _liveHigh - _height;

			// The checked add makes an overflowing tick count throw OverflowException to the
			// caller instead of wrapping.
			_liveVolume = checked(_liveVolume + 1);

			if (bid > upperLimit || bid < lowerLimit)
			{
				if (bid > upperLimit)
				{
					_collectedData.Add(ref _liveOpenTime, (double)_liveOpen, (double)upperLimit, (double)_liveLow, (double)upperLimit, _liveVolume);
				}
				else
				{
					_collectedData.Add(ref _liveOpenTime, (double)_liveOpen, (double)_liveHigh, (double)lowerLimit, (double)lowerLimit, _liveVolume);
				}

				_liveOpenTime = chartQuote.Time.ToDateTimeWithZeroOffset();
				_liveOpen = bid;
				_liveHigh = bid;
				_liveLow = bid;
				_liveClose = bid;
				_liveVolume = 1;
				_liveIsNewBar = true;
			}
			else
			{
				if (bid > _liveHigh)
					_liveHigh = bid;

				if (bid < _liveLow)
					_liveLow = bid;

				_liveClose = bid;
			}
		}

		public IAggregateResult Flush()
		{
			// Capacity is one more than the stored bars to fit the live bar; copying lets the
			// store be cleared while the returned data is frozen.
			var dataBars = new TrendBarsSourceData(checked(_collectedData.Count + 1));
			dataBars.AddRange(_collectedData);

			if (_liveOpenTime.DateTime > DateTime.MinValue)
				dataBars.Add(ref _liveOpenTime, (double)_liveOpen, (double)_liveHigh, (double)_liveLow, (double)_liveClose, _liveVolume);

			_collectedData.Clear();
			dataBars.Freeze();

			// Kept until this Flush, so that a later quote cannot hide a bar opened since the last one.
			var isNewBar = _liveIsNewBar;
			_liveIsNewBar = false;

			return new AggregateResult(dataBars, isNewBar);
		}
	}

	/// <summary>
	/// Exported single factory that hands the constructor its arguments unchanged.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IRangeBarAggregatorFactory))]
	public class RangeBarAggregatorFactory : IRangeBarAggregatorFactory
	{
		public IRangeBarAggregator Create(
			ISymbol symbolModel,
			RangeFramePeriod rangeFramePeriod,
			TrendBar initialLiveRangeBar)
		{
			return new RangeBarAggregator(symbolModel, rangeFramePeriod, initialLiveRangeBar);
		}
	}
}
