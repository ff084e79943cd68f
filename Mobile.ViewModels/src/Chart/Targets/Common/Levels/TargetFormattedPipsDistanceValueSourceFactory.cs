/*
 * Holds the shared pip calculation and formatting services and passes them to a new
 * TargetFormattedPipsDistanceChartValueSource on each call. The caller supplies the price, the
 * direction and the chart symbol wrapper.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Targets.Common.Levels
{
	[Export(InstanceKind.SingleForProcess, typeof(ITargetFormattedPipsDistanceValueSourceFactory))]
	public class TargetFormattedPipsDistanceValueSourceFactory : ITargetFormattedPipsDistanceValueSourceFactory
	{
		private readonly IPipsCalculationService _pipsCalculationService;
		private readonly IPipsFormatService _pipsFormatService;

		public TargetFormattedPipsDistanceValueSourceFactory(IPipsCalculationService pipsCalculationService,
			IPipsFormatService pipsFormatService)
		{
			_pipsCalculationService = pipsCalculationService;
			_pipsFormatService = pipsFormatService;
		}

		public IValueSourcePerDependency<string> Create(decimal price, bool isRising, IChartSymbolWrapper symbolWrapper)
		{
			// The constructor takes isRising before price, the reverse of this method's
			// parameters.
			return new TargetFormattedPipsDistanceChartValueSource(isRising, price, symbolWrapper,
				_pipsCalculationService, _pipsFormatService);
		}
	}
}
