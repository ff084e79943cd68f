/*
 * Builds the subtitle text for a target of this kind by wrapping a profit source created for the
 * same symbol, size, trading data, price and sign. The text combines the formatted pips distance
 * with the deposit asset name and the gross profit. It is recalculated whenever the inner profit
 * source is invalidated or the deposit asset's readiness changes. Until both a profit value and a
 * deposit asset are available the value is null.
 */
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Targets.Common.ValueSources;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet.ValueSources
{
	public interface ITradingCentralTargetSubtitleValueSource : IValueSource<string>
	{
	}

	public class TradingCentralTargetSubtitleValueSource :
		ValueSourcePerDependency<string>,
		ITradingCentralTargetSubtitleValueSource
	{
		/// <summary>
		/// Pips text, deposit asset name and gross profit; for example, "5.0", "EUR" and 12.34 give
		/// "5.0, ~ EUR 12.34".
		/// </summary>
		public const string ValueFormat = "{0}, ~ {1} {2}";

		private readonly IDepositAssetProvider _depositAssetProvider;
		private readonly IPipsFormatService _pipsFormatService;
		private readonly ITargetProfitValueSource _profitValueSource;
		private readonly ISymbolContext _symbolContext;

		public TradingCentralTargetSubtitleValueSource(IValueSource<decimal?> priceValueSource,
			IPipsFormatService pipsFormatService,
			ISymbolContext symbolContext,
			ISizeContext sizeContext,
			Common.Trade.DataProvider.ITargetTradingDataProvider targetTradingDataProvider,
			ProfitSign profitSign,
			ITargetProfitValueSourceFactory profitValueSourceFactory,
			IDepositAssetProvider depositAssetProvider)
		{
			_pipsFormatService = pipsFormatService;
			_symbolContext = symbolContext;
			_depositAssetProvider = depositAssetProvider;
			// The inner profit source is created and owned here, so Dispose must unsubscribe from
			// it and dispose it.
			_profitValueSource = profitValueSourceFactory.Create(symbolContext, sizeContext, targetTradingDataProvider, priceValueSource, profitSign);
			_profitValueSource.Invalidated += Invalidate;
			_depositAssetProvider.IsReadyChanged += Invalidate;
		}

		public override void Dispose()
		{
			_profitValueSource.Invalidated -= Invalidate;
			_depositAssetProvider.IsReadyChanged -= Invalidate;
			(_profitValueSource as System.IDisposable)?.Dispose();
			base.Dispose();
		}

		protected override string CalculateValue()
		{
			// A null profit, meaning some price, rate or side is missing, leaves the subtitle
			// empty.
			if (_profitValueSource.Value is not { } profitModel)
			{
				return null;
			}

			// The deposit asset name is needed for the text, so the subtitle waits until the
			// provider is ready.
			if (!_depositAssetProvider.IsReady)
			{
				return null;
			}

			var symbolModel = _symbolContext.Value;
			var pipsString = _pipsFormatService.FormatForTargets(symbolModel.DigitsInfo, profitModel.Pips);

			// Gross uses decimal.ToString with the current culture, so the decimal separator
			// follows the device settings.
			return string.Format(ValueFormat, pipsString, _depositAssetProvider.DepositAsset.DisplayName, profitModel.Gross.ToString());
		}
	}
}
