/*
 * Computes the signed pips distance and gross profit, in deposit currency, between the market
 * entry price and a protection price, and caches the result until an input changes. The result is
 * invalidated whenever the protection price, the symbol, the size, the trading data or the
 * exchange rate changes. The exchanger that converts the quote asset into the deposit asset is
 * created lazily on the first calculation. It is dropped when the symbol changes, because it is
 * bound to that symbol's quote asset. Both output values take their sign from the ProfitSign given
 * at construction, not from the direction of the trade.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Exchangers;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using System;
using System.Diagnostics;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.TradingCentral;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Chart.Targets.Common.ValueSources
{
	public interface ITargetProfitValueSource : IValueSource<TargetProfit?>
	{
	}

	/// <summary>
	/// The debugger shows both values; ToString gives the same pair as plain text.
	/// </summary>
	[DebuggerDisplay("(Pips: {Pips}, Gross: {Gross})}")]
	public readonly struct TargetProfit
	{
		public decimal Pips { get; init; }
		public decimal Gross { get; init; }

		public override string ToString()
		{
			return "Pips: " + Pips + ", " + "Gross: " + Gross;
		}
	}

	public class TargetProfitValueSource :
			ValueSourcePerDependency<TargetProfit?>,
			ITargetProfitValueSource,
			IDeferExchangerChangedListener
	{
		private readonly IDepositDeferExchangerWrapperFactory _depositDeferExchangerWrapperFactory;
		private readonly IPipsCalculationService _pipsCalculationService;
		private readonly IProfitCalculationService _profitCalculationService;
		private readonly ProfitSign _profitSign;
		private readonly IValueSource<decimal?> _protectionPriceValueSource;
		private readonly ISizeContext _sizeContext;
		private readonly ISymbolContext _symbolContext;
		private readonly ITargetTradingDataProvider _targetTradingDataProvider;
		/// <summary>
		/// Lazily created by GetDeferExchanger and reset to null by
		/// DisposeAndNullifyDeferExchanger; while set, this instance is registered as its change
		/// listener.
		/// </summary>
		private IDeferExchanger _deferExchanger;

		public TargetProfitValueSource(IValueSource<decimal?> protectionPriceValueSource,
			IPipsCalculationService pipsCalculationService,
			IProfitCalculationService profitCalculationService,
			IDepositDeferExchangerWrapperFactory depositDeferExchangerWrapperFactory,
			ISymbolContext symbolContext,
			ISizeContext sizeContext,
			ITargetTradingDataProvider targetTradingDataProvider,
			ProfitSign profitSign)
		{
			_protectionPriceValueSource = protectionPriceValueSource;
			_pipsCalculationService = pipsCalculationService;
			_profitCalculationService = profitCalculationService;
			_depositDeferExchangerWrapperFactory = depositDeferExchangerWrapperFactory;
			_symbolContext = symbolContext;
			_sizeContext = sizeContext;
			_targetTradingDataProvider = targetTradingDataProvider;
			_profitSign = profitSign;

			// Each upstream change only invalidates; the value is recomputed when it is next read.
			_protectionPriceValueSource.Invalidated += Invalidate;
			// A new symbol may have another quote asset, so the cached exchanger is disposed
			// before the recalculation.
			_symbolContext.ValueChanged += DropExchangerAndInvalidate;
			_sizeContext.ValueChanged += Invalidate;
			_targetTradingDataProvider.Changed += Invalidate;
		}

		public override void Dispose()
		{
			_protectionPriceValueSource.Invalidated -= Invalidate;
			_symbolContext.ValueChanged -= DropExchangerAndInvalidate;
			_sizeContext.ValueChanged -= Invalidate;
			_targetTradingDataProvider.Changed -= Invalidate;
			// Releases the exchanger and its listener registration as well as the event handlers
			// above.
			DisposeAndNullifyDeferExchanger();
			base.Dispose();
		}

		/// <summary>
		/// Called by the exchanger the listener was registered with, so a new exchange rate
		/// triggers a recalculation.
		/// </summary>
		public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
		{
			Invalidate();
		}

		private void DropExchangerAndInvalidate()
		{
			DisposeAndNullifyDeferExchanger();
			Invalidate();
		}

		protected override TargetProfit? CalculateValue()
		{
			var protectionPrice = _protectionPriceValueSource.Value;
			// The exchanger is obtained before the input checks, so it exists and reports rate
			// changes even while the result is still null.
			var deferExchanger = GetDeferExchanger();

			var exchangeRate = deferExchanger.ExchangeRate;

			var tradeSide = _targetTradingDataProvider.TradeSide;
			// The trade side may be null here; the checks below then return null whatever price
			// this call gave.
			var marketOrderEntryPrice = _symbolContext.Value.GetMarketOrderEntryPrice(tradeSide);
			var digitsInfo = _symbolContext.Value.DigitsInfo;
			var pipSize = digitsInfo.PipSize;

			// Any missing price, a missing side, an exchanger that cannot convert or an unknown
			// rate gives null rather than a partial result.
			if (!protectionPrice.HasValue ||
			    !marketOrderEntryPrice.HasValue ||
			    !tradeSide.HasValue ||
			    !deferExchanger.CanExchange ||
			    !exchangeRate.HasValue)
			{
				return null;
			}

			// The pips service's distance is multiplied by the configured sign; for example, a
			// distance of 50 with ProfitSign.Negative becomes -50.
			var pipsDistance = _pipsCalculationService.CalculateAbsoluteDistanceInPips(
				marketOrderEntryPrice.Value,
				protectionPrice.Value,
				pipSize
			) * GetSign();

			var grossProfit = _profitCalculationService.CalculateGrossProfitInDepositAsset(
				tradeSide.Value,
				protectionPrice.Value,
				marketOrderEntryPrice.Value,
				_sizeContext.Value,
				exchangeRate.Value,
				_symbolContext.Value.QuoteAsset.Info.Digits,
				digitsInfo.PipPosition
			);

			// The service's own sign is discarded, so -12.5 with ProfitSign.Positive becomes 12.5
			// and with ProfitSign.Negative stays -12.5.
			grossProfit = grossProfit.ToAbsDecimal() * GetSign();

			return new TargetProfit
			{
				Pips = pipsDistance,
				Gross = grossProfit,
			};
		}

		/// <summary>
		/// Returns the cached exchanger, or creates one for the current symbol's quote asset and
		/// subscribes to its changes.
		/// </summary>
		private IDeferExchanger GetDeferExchanger()
		{
			if (_deferExchanger != null)
			{
				return _deferExchanger;
			}

			_deferExchanger = _depositDeferExchangerWrapperFactory.CreateExchangerForFromAsset(_symbolContext.Value.QuoteAsset);
			_deferExchanger.ChangedEvent.AddListener(this, true);

			return _deferExchanger;
		}

		/// <summary>
		/// Only Positive and Negative are mapped; any other ProfitSign value throws during
		/// calculation.
		/// </summary>
		private int GetSign()
		{
			return _profitSign switch
			{
				ProfitSign.Positive => 1,
				ProfitSign.Negative => -1,
				_ => throw new ArgumentOutOfRangeException()
			};
		}

		/// <summary>
		/// Does nothing when no exchanger exists, so it can run on every symbol change and again in
		/// Dispose.
		/// </summary>
		private void DisposeAndNullifyDeferExchanger()
		{
			if (_deferExchanger == null)
			{
				return;
			}

			// The listener is removed before disposal, so the disposed exchanger keeps no
			// reference to this instance.
			_deferExchanger.ChangedEvent.RemoveListener(this);
			_deferExchanger.Dispose();
			_deferExchanger = null;
		}
	}
}
