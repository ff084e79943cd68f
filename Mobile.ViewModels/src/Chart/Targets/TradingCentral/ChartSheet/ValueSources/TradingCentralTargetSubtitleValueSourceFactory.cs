/*
 * Provides the chart-scoped factory for target subtitle sources. It keeps the pips formatter, the
 * profit source factory and the deposit asset provider and hands them to every subtitle source.
 * Each subtitle source then builds its own profit source from them.
 */
using Core.Container.Attributes;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Context;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.Common.ValueSources;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet.ValueSources
{
	[Export(Scope.Chart, typeof(ITradingCentralTargetSubtitleValueSourceFactory))]
	public class TradingCentralTargetSubtitleValueSourceFactory : ITradingCentralTargetSubtitleValueSourceFactory
	{
		private readonly IDepositAssetProvider _depositAssetProvider;
		private readonly IPipsFormatService _pipsFormatService;
		private readonly ITargetProfitValueSourceFactory _profitValueSourceFactory;

		public TradingCentralTargetSubtitleValueSourceFactory(
			IPipsFormatService pipsFormatService,
			ITargetProfitValueSourceFactory profitValueSourceFactory,
			IDepositAssetProvider depositAssetProvider)
		{
			_pipsFormatService = pipsFormatService;
			_profitValueSourceFactory = profitValueSourceFactory;
			_depositAssetProvider = depositAssetProvider;
		}

		/// <summary>
		/// Returns a new subtitle source on every call; each one creates and subscribes its own
		/// profit source, so callers must dispose every instance they request.
		/// </summary>
		public ITradingCentralTargetSubtitleValueSource Create(
			ISymbolContext symbolContext,
			ISizeContext sizeContext,
			ITargetTradingDataProvider targetTradingDataProvider,
			IValueSource<decimal?> priceValueSource,
			ProfitSign profitSign)
			=> new TradingCentralTargetSubtitleValueSource(
				priceValueSource,
				_pipsFormatService,
				symbolContext,
				sizeContext,
				targetTradingDataProvider,
				profitSign,
				_profitValueSourceFactory,
				_depositAssetProvider
			);
	}
}
