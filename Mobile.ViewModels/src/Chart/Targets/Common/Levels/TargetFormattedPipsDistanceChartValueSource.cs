/*
 * Produces the formatted pip distance between a fixed target price and the live quote of the
 * chart's current symbol, recalculating on every quote change. Rising targets measure from the ask
 * and others from the bid. When the chart symbol is replaced, the quote listener moves from the
 * old symbol to the new one and the value is invalidated.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Targets.Common.Levels
{
	public class TargetFormattedPipsDistanceChartValueSource : ValueSourcePerDependency<string>
	{
		private readonly bool _isRising;
		private readonly IPipsCalculationService _pipsCalculationService;
		private readonly IPipsFormatService _pipsFormatService;
		private readonly decimal _price;
		private readonly QuotesChangedEventListener _quotesChangedEventListener;
		private readonly IChartSymbolWrapper _symbolWrapper;
		private ISymbol _symbol;

		public TargetFormattedPipsDistanceChartValueSource(bool isRising, decimal price,
			IChartSymbolWrapper symbolWrapper, IPipsCalculationService pipsCalculationService,
			IPipsFormatService pipsFormatService)
		{
			_isRising = isRising;
			_price = price;
			_symbolWrapper = symbolWrapper;
			_pipsCalculationService = pipsCalculationService;
			_pipsFormatService = pipsFormatService;
			_symbol = symbolWrapper.MainThreadSymbol;
			_quotesChangedEventListener = new QuotesChangedEventListener(OnQuotesChanged);
			_symbolWrapper.MainThreadReplaced += OnMainThreadSymbolWrapperReplaced;
			SubscribeToSymbol();
		}

		protected override string CalculateValue()
		{
			// A missing symbol or a missing ask or bid yields an empty string instead of a
			// distance.
			var currentPrice = (_isRising ? _symbol?.Ask : _symbol?.Bid)?.Value;

			if (_symbol == null || currentPrice == null)
				return string.Empty;

			// The pip size comes from the current symbol's digits info, and the formatted result
			// uses the same digits info.
			var pips = _pipsCalculationService.CalculateProfitInPips(_isRising, currentPrice.Value, _price,
				_symbol.DigitsInfo.PipSize);

			return _pipsFormatService.FormatPipsWithTitle(_symbol.DigitsInfo, pips);
		}

		private void SubscribeToSymbol()
		{
			_symbol?.QuotesChangedEvent.AddListener(_quotesChangedEventListener);
		}

		private void UnsubscribeFromSymbol()
		{
			_symbol?.QuotesChangedEvent.RemoveListener(_quotesChangedEventListener);
		}

		private void OnQuotesChanged(ISymbol quotes, IQuoteChangedFlags flags)
		{
			Invalidate();
		}

		private void OnMainThreadSymbolWrapperReplaced()
		{
			// The listener is removed from the old symbol before the field is reassigned, since
			// afterwards that symbol is no longer reachable.
			UnsubscribeFromSymbol();
			_symbol = _symbolWrapper.MainThreadSymbol;
			SubscribeToSymbol();
			Invalidate();
		}

		/// <summary>
		/// Removes both the wrapper subscription and the quote listener after the base disposal.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			_symbolWrapper.MainThreadReplaced -= OnMainThreadSymbolWrapperReplaced;
			UnsubscribeFromSymbol();
		}
	}
}
