/*
 * Exposes the chart symbol's current bid or ask as a nullable double for UI-thread use. Each
 * UI-thread quote change calls the base Invalidate, and CalculateValue reads the symbol again. The
 * value is null when there is no symbol or no price on the chosen side. Dispose detaches the
 * handler before base disposal.
 */
using System;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.ValueSources
{
	public class SpotPriceValueSource : UIThreadValueSourceBase<double?>, ISpotPriceValueSource
	{
		private readonly IChartSymbolWrapper _chartSymbolWrapper;
		private readonly SpotPriceType _spotPriceType;

		public SpotPriceValueSource(SpotPriceType spotPriceType, IChartSymbolWrapper chartSymbolWrapper)
		{
			_chartSymbolWrapper = chartSymbolWrapper;
			_spotPriceType = spotPriceType;
			// The wrapper's event holds this instance until Dispose removes the handler.
			_chartSymbolWrapper.UIThreadQuotesChanged += OnUIThreadQuotesChanged;
		}

		private double? GetSpot(IThreadSafeChartSymbol chartSymbol)
		{
			switch (_spotPriceType)
			{
				case SpotPriceType.Bid:
					decimal? bid = chartSymbol.Bid?.Value;
					return bid != null ? (double) bid : (double?) null;
				case SpotPriceType.Ask:
					decimal? ask = chartSymbol.Ask?.Value;
					return ask != null ? (double) ask : (double?) null;
				default:
					// Only Bid and Ask are handled. Any other type throws when the value is
					// calculated, not at construction.
					throw new ArgumentOutOfRangeException();
			}
		}

		private void OnUIThreadQuotesChanged()
		{
			Invalidate();
		}

		protected override double? CalculateValue()
		{
			if (_chartSymbolWrapper.UIThreadSymbol == null)
			{
				return null;
			}

			return GetSpot(_chartSymbolWrapper.UIThreadSymbol);
		}

		public override void Dispose()
		{
			_chartSymbolWrapper.UIThreadQuotesChanged -= OnUIThreadQuotesChanged;
			base.Dispose();
		}
	}
}
