/*
 * Keeps one indicator on the main thread in step with its chart. It holds the parameter values and
 * output series, and owns a single controller built from them. The constructor stores the
 * parameters, then activates by subscribing to the chart-period event and two data-manager events.
 * The period event, the all-series event and any real parameter change dispose the current
 * controller and build a new one. The before-history event only disposes it. Activation is tracked
 * only by DataManager being non-null, so every rebuild path does nothing after Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Core.Container;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;

using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Controllers.Indicators;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Metadata;
using Mobile.AlgoModel.Series;
using Mobile.Domain.DataSeries;
using Mobile.Domain.TestInstrumentation;


namespace Mobile.AlgoModel.Indicators
{
	public sealed class MainThreadIndicatorInstance : MemoryTrackingObject, IMainThreadIndicatorInstance
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MainThreadIndicatorInstance");

		private readonly AlgoParameters _algoParameters;

		private readonly IChartFramePeriodContext _chartFramePeriodContext;

		private readonly IDataSeriesNameProvider _dataSeriesNameProvider;

		private readonly IIndicatorDataSeriesFactory _indicatorDataSeriesFactory;

		private readonly IIndicatorMetadata _indicatorMetadata;

		private readonly IFactory<MobileBigIndicatorControllerParameters, IBigIndicatorController> _mobileBigIndicatorControllerFactory;

		private readonly string _symbolName;

		/// <summary>
		/// Null before activation, after deactivation, after the before-history event, and whenever
		/// a build throws.
		/// </summary>
		private IBigIndicatorController _bigIndicatorController;

		/// <summary>
		/// Doubles as the activation flag: InternalActivate sets DataManager and InternalDeactivate
		/// clears it.
		/// </summary>
		private bool IsActivated =>
			DataManager != null;

		private IMainThreadDataManager DataManager { get; set; }

		private string UniqueName { get; }

		/// <summary>
		/// Each refresh assigns a new list instead of editing this one, so a list already handed to
		/// a controller is not changed here.
		/// </summary>
		public IList<IndicatorDataSeries> DataSeries
		{
			get; private set;
		}

		public MainThreadIndicatorInstance(string uniqueName, string symbolName, IMainThreadDataManager dataManager, IIndicatorMetadata indicatorMetadata, Dictionary<string, object> parameterValues,
			IChartFramePeriodContext chartFramePeriodContext, IDataSeriesNameProvider dataSeriesNameProvider, IIndicatorDataSeriesFactory indicatorDataSeriesFactory,
			IFactory<MobileBigIndicatorControllerParameters, IBigIndicatorController> mobileBigIndicatorControllerFactory)
		{
			_dataSeriesNameProvider = dataSeriesNameProvider;
			_indicatorDataSeriesFactory = indicatorDataSeriesFactory;

			DataSeries = new List<IndicatorDataSeries>();
			_algoParameters = new AlgoParameters(indicatorMetadata);

			UpdateIndicatorDataSeries();

			UniqueName = uniqueName;
			_symbolName = symbolName;
			_indicatorMetadata = indicatorMetadata;
			_mobileBigIndicatorControllerFactory = mobileBigIndicatorControllerFactory;
			_chartFramePeriodContext = chartFramePeriodContext;

			// Runs while DataManager is still null, so the values are stored without a rebuild.
			// InternalActivate then builds the first controller with them.
			ModifyParameters(parameterValues);
			InternalActivate(dataManager);
		}

		/// <summary>
		/// A concrete Dictionary is passed through without a copy; any other read-only dictionary
		/// is copied first. Both calls bind to the private Dictionary overload, not back to this
		/// one.
		/// </summary>
		public void ModifyParameters(IReadOnlyDictionary<string, object> parameterValues)
		{
			if (parameterValues is Dictionary<string, object> concreteDictionary)
			{
				ModifyParameters(concreteDictionary);
			}
			else
			{
				ModifyParameters(parameterValues.ToDictionary(kvp => kvp.Key, kvp => kvp.Value));
			}
		}

		private void OnChartFramePeriodUpdatedInMainThread()
		{
			if (IsActivated)
				RecreateController();
		}

		/// <summary>
		/// Values equal to the current ones cause no rebuild. Otherwise they are converted and
		/// stored, and the controller is rebuilt if activated.
		/// </summary>
		private void ModifyParameters(Dictionary<string, object> parameterValues)
		{
			ThreadAssert.IsMain();
			if (_algoParameters.AreParametersSame(parameterValues))
				return;

			_algoParameters.SetParameterValues(parameterValues);
			if (IsActivated)
				RecreateController();
		}

		/// <summary>
		/// A null or empty unique name throws InvalidOperationException before any handler is
		/// attached.
		/// </summary>
		private void InternalActivate(IMainThreadDataManager dataManager)
		{
			if (string.IsNullOrEmpty(UniqueName))
				throw new InvalidOperationException();
			DataManager = dataManager;
			_chartFramePeriodContext.UpdatedInMainThread += OnChartFramePeriodUpdatedInMainThread;
			DataManager.AllDataSeriesChanged += DataManagerOnAllDataSeriesChanged;
			DataManager.BeforeHistoricalDataChanged += DataManagerOnBeforeHistoricalDataChanged;

			RecreateController();
		}

		/// <summary>
		/// The controller is disposed even when not activated. Unsubscribing needs DataManager, so
		/// it happens before DataManager is cleared.
		/// </summary>
		private void InternalDeactivate()
		{
			DisposeController();
			if (!IsActivated)
				return;

			_chartFramePeriodContext.UpdatedInMainThread -= OnChartFramePeriodUpdatedInMainThread;
			DataManager.AllDataSeriesChanged -= DataManagerOnAllDataSeriesChanged;
			DataManager.BeforeHistoricalDataChanged -= DataManagerOnBeforeHistoricalDataChanged;
			DataManager = null;
		}

		/// <summary>
		/// Disposing first keeps at most one controller alive. Series are refreshed before building
		/// because the controller receives DataSeries. A failure in either step is logged and
		/// leaves no controller, instead of propagating to the event raiser.
		/// </summary>
		private void RecreateController()
		{
			DisposeController();

			if (!IsActivated)
				return;

			try
			{
				UpdateIndicatorDataSeries();

				_bigIndicatorController = CreateIndicatorController();
			}
			catch (Exception ex)
			{
				OnControllerInstanceCreationFailed(ex);
			}
		}

		private void OnControllerInstanceCreationFailed(Exception exception)
		{
			_logger.Error(exception, "Can not create Indicator instance");
			DisposeController();
		}

		/// <summary>
		/// Only disposes. A new controller comes with the next period change, all-series change or
		/// parameter change.
		/// </summary>
		private void DataManagerOnBeforeHistoricalDataChanged()
		{
			DisposeController();
		}

		private void DataManagerOnAllDataSeriesChanged()
		{
			if(IsActivated)
				RecreateController();
		}

		/// <summary>
		/// Series-typed parameters are resolved to series identities through the data manager at
		/// this point.
		/// </summary>
		private IBigIndicatorController CreateIndicatorController()
		{
			var parameters = new MobileBigIndicatorControllerParameters(_symbolName, _chartFramePeriodContext.ChartFramePeriod, _indicatorMetadata, DataManager, _algoParameters.GetControllerParameters(DataManager), DataSeries);
			return _mobileBigIndicatorControllerFactory.Create(parameters);
		}

		private void DisposeController()
		{
			if (_bigIndicatorController == null)
				return;

			_bigIndicatorController.Dispose();
			_bigIndicatorController = null;
		}

		/// <summary>
		/// A second call does nothing, because deactivation clears DataManager.
		/// </summary>
		public void Dispose()
		{
			ThreadAssert.IsMain();

			if (IsActivated)
				InternalDeactivate();
		}

		/// <summary>
		/// Reconciles DataSeries with the metadata lines, matching each series on line type plus
		/// the name from the provider. Example: lines A and B with existing series for A and C
		/// removes C and creates B, giving [A, B]. Returns early for an empty name.
		/// </summary>
		private void UpdateIndicatorDataSeries()
		{
			if (string.IsNullOrEmpty(UniqueName))
				return;

			IIndicatorMetadata indicatorMetadata = _indicatorMetadata;
			List<IndicatorDataSeries> indicatorDataSeries = DataSeries.ToList();
			// ToArray materialises the matches before Remove, since removing from the list being
			// filtered would break the lazy enumeration.
			foreach (IndicatorDataSeries series in indicatorDataSeries.Where(series => indicatorMetadata.Lines.All(metadata => series.LineType != metadata.Type || series.Name != GetDataSeriesName(metadata.Type, indicatorMetadata))).ToArray())
			{
				indicatorDataSeries.Remove(series);
				_logger.Info("DataSeries " + series.Name + " removed from " + indicatorMetadata.Name);
			}

			// Also materialised before Add, because the filter reads indicatorDataSeries.
			foreach (IndicatorDataSeries series in indicatorMetadata.Lines
				.Where(line => indicatorDataSeries.All(series => series.LineType != line.Type || series.Name != GetDataSeriesName(line.Type, indicatorMetadata)))
				.Select(lineMetadata => CreateIndicatorDataSeries(lineMetadata, indicatorMetadata)).ToArray())
			{
				indicatorDataSeries.Add(series);
				_logger.Info("DataSeries " + series.Name + " added to " + indicatorMetadata.Name);
			}
			DataSeries = indicatorDataSeries;
		}

		private IndicatorDataSeries CreateIndicatorDataSeries(LineMetadata lineMetadata, IIndicatorMetadata indicatorMetadata)
		{
			return _indicatorDataSeriesFactory.Create(lineMetadata, indicatorMetadata, UniqueName, ThreadKind.Main);
		}

		/// <summary>
		/// The provider receives the total line count as well as the type and unique name.
		/// </summary>
		private string GetDataSeriesName(string lineType, IIndicatorMetadata indicatorMetadata)
		{
			var lineCount = indicatorMetadata.Lines.Count();
			return _dataSeriesNameProvider.GetDataSeriesName(lineType, UniqueName, lineCount);
		}
	}
}
