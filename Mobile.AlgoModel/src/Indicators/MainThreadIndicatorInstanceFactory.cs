/*
 * A container-exported singleton that builds main-thread indicator instances, combining per-call
 * parameters with three shared services injected once. Each instance activates itself in its
 * constructor, subscribing to events and building its controller. Its Dispose is what unsubscribes
 * it.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;

using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Controllers.Indicators;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Metadata;
using Mobile.AlgoModel.Series;


namespace Mobile.AlgoModel.Indicators
{
	[Export(InstanceKind.Singleton, typeof(IMainThreadIndicatorInstanceFactory))]
	public class MainThreadIndicatorInstanceFactory : IMainThreadIndicatorInstanceFactory
	{
		private readonly IFactory<MobileBigIndicatorControllerParameters, IBigIndicatorController> _bigIndicatorControllerFactory;
		private readonly IDataSeriesNameProvider _dataSeriesNameProvider;
		private readonly IIndicatorDataSeriesFactory _indicatorDataSeriesFactory;

		public MainThreadIndicatorInstanceFactory(
			IDataSeriesNameProvider dataSeriesNameProvider, IIndicatorDataSeriesFactory indicatorDataSeriesFactory,
			IFactory<MobileBigIndicatorControllerParameters, IBigIndicatorController> bigIndicatorControllerFactory
			)
		{
			// Construction is asserted to run on the main thread, like the instances it creates.
			ThreadAssert.IsMain();

			_dataSeriesNameProvider = dataSeriesNameProvider;
			_indicatorDataSeriesFactory = indicatorDataSeriesFactory;
			_bigIndicatorControllerFactory = bigIndicatorControllerFactory;
		}

		/// <summary>
		/// Returns a new instance on every call, with nothing cached. A null or empty
		/// UniqueIndicatorName makes the instance constructor throw.
		/// </summary>
		public IMainThreadIndicatorInstance Create(MainThreadIndicatorInstanceParameters parameters)
		{
			var ret = new MainThreadIndicatorInstance(
				parameters.UniqueIndicatorName, parameters.SymbolName, parameters.MainThreadDataManager,
				parameters.IndicatorMetadata, parameters.InstanceParameters, parameters.ChartFramePeriodContext, _dataSeriesNameProvider,
				_indicatorDataSeriesFactory,
				_bigIndicatorControllerFactory);
			return ret;
		}
	}
}
