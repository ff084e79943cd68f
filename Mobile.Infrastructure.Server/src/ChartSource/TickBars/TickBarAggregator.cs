/*
 * Groups bid quotes into bars of a fixed tick count, keeping one live bar in fields and moving
 * each completed bar into a buffer. Apply either folds a quote into the live bar or, once the live
 * bar holds the target count, buffers it and starts a new one. Flush returns the buffered bars
 * plus the live bar as one frozen batch and empties the buffer. A flag set by Apply and reset by
 * Flush records whether any bar opened between two flushes.
 */
using System;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Extensions;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource.TickBars
{
	public class TickBarAggregator : ITickBarAggregator
	{
		private readonly TrendBarsSourceData _collectedData;
		private readonly int _targetVolume;

		private double _liveClose;
		private double _liveHigh;
		private bool _liveIsNewBar;
		private double _liveLow;
		private double _liveOpen;
		private DateTime _liveOpenTime;
		private long _liveVolume;

		public TickBarAggregator(TickFramePeriod tickFramePeriod, TrendBar? initialLiveTickBar)
		{
			_collectedData = new TrendBarsSourceData(10);

			_targetVolume = tickFramePeriod.GetTickCount();

			if (initialLiveTickBar != null)
			{
				_liveOpenTime = initialLiveTickBar.OpenDateTime.DateTime;
				_liveOpen = initialLiveTickBar.Open;
				_liveHigh = initialLiveTickBar.High;
				_liveLow = initialLiveTickBar.Low;
				_liveClose = initialLiveTickBar.Close;
				_liveVolume = initialLiveTickBar.TickVolume;
			}
			else
			{
				_liveOpenTime = DateTime.MinValue;
				_liveOpen = double.NaN;
				_liveHigh = double.NaN;
				_liveLow = double.NaN;
				_liveClose = double.NaN;
				// With no initial bar, the volume starts at the target, so the first quote opens a
				// bar; the MinValue open time keeps the empty NaN bar out of the buffer and out of
				// Flush.
				_liveVolume = _targetVolume;
			}
		}

		public bool Apply(ChartQuote chartQuote)
		{
			if (chartQuote.Bid == null)
			{
				// A quote without a bid changes nothing, and false lets the caller skip Flush.
				return false;
			}

			var price = chartQuote.Bid.Value;
			var time = chartQuote.Time;

			// For example, with a target of 100 and a live volume of 100, this quote closes that
			// bar and starts the next one with volume 1.
			var newBar = this._liveVolume >= _targetVolume;

			if (newBar)
			{
				// new bar opens
				if (_liveOpenTime > DateTime.MinValue)
				{
					_collectedData.Add(this._liveOpenTime.ToDateTimeWithZeroOffset(), this._liveOpen,
						this._liveHigh,
						this._liveLow, this._liveClose, this._liveVolume);
				}

				this._liveOpenTime = time;
				this._liveOpen = price;
				this._liveHigh = price;
				this._liveLow = price;
				this._liveClose = price;
				this._liveVolume = 1;
			}
			else
			{
				// current bar updates
				if (price > this._liveHigh)
				{
					this._liveHigh = price;
				}

				if (price < this._liveLow)
				{
					this._liveLow = price;
				}

				this._liveClose = price;
				this._liveVolume++;
			}

			// Kept until the next Flush, so that a later quote cannot hide a bar opened since then.
			_liveIsNewBar |= newBar;

			return true;
		}

		public IAggregateResult Flush()
		{
			var result = new TrendBarsSourceData(this._collectedData.Count + 1);
			result.AddRange(this._collectedData);

			// The live bar stays in the fields after being sent, so later quotes keep extending it
			// and each Flush sends it again.
			if (_liveOpenTime > DateTime.MinValue)
			{
				result.Add(this._liveOpenTime.ToDateTimeWithZeroOffset(), this._liveOpen,
					this._liveHigh,
					this._liveLow, this._liveClose, this._liveVolume);
			}

			_collectedData.Clear();
			result.Freeze();

			// The flag is read before it is reset, so each opened bar is reported by one Flush
			// only.
			var isNewBar = _liveIsNewBar;
			_liveIsNewBar = false;

			return new AggregateResult(result, isNewBar);
		}
	}
}
