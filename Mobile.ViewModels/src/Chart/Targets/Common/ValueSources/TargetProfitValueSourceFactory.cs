/*
 * Exposes a chart-scoped factory for profit value sources. It holds the pips calculation, profit
 * calculation and exchanger services shared by every source it builds. The symbol, size, trading
 * data, price and sign come from each caller.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Exchangers;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.TradingCentral;

namespace Mobile.ViewModels.Chart.Targets.Common.ValueSources
{
	
	[Export(Scope.Chart, typeof(ITargetProfitValueSourceFactory))]
	public class TargetProfitValueSourceFactory : ITargetProfitValueSourceFactory
	{
		private readonly IDepositDeferExchangerWrapperFactory _deferExchangerFactory;
		private readonly IPipsCalculationService _pipsCalculationService;
		private readonly IProfitCalculationService _profitCalculationService;

		public TargetProfitValueSourceFactory(IPipsFormatService pipsFormatService,
			IPipsCalculationService pipsCalculationService,
			IProfitCalculationService profitCalculationService,
			IDepositDeferExchangerWrapperFactory depositDeferExchangerWrapperFactory)
		{
			_pipsCalculationService = pipsCalculationService;
			_profitCalculationService = profitCalculationService;
			_deferExchangerFactory = depositDeferExchangerWrapperFactory;
		}

		/// <summary>
		/// Each call returns a new source that has already subscribed to the given contexts and
		/// price; the caller must dispose it to remove those handlers, as the subtitle source does.
		/// </summary>
		public ITargetProfitValueSource Create(
			ISymbolContext symbolContext,
			ISizeContext sizeContext,
			ITargetTradingDataProvider targetTradingDataProvider,
			IValueSource<decimal?> priceValueSource,
			ProfitSign profitSign)
			=> new TargetProfitValueSource(
				priceValueSource,
				_pipsCalculationService,
				_profitCalculationService,
				_deferExchangerFactory,
				symbolContext,
				sizeContext,
				targetTradingDataProvider,
				profitSign
			);
	}
}
