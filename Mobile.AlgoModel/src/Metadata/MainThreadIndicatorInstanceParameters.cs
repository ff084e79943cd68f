/*
 * Positional record with value equality that groups the names, data manager, metadata, instance
 * parameter values and chart period context for one indicator instance.
 */
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;

namespace Mobile.AlgoModel.Metadata;

public record MainThreadIndicatorInstanceParameters(string UniqueIndicatorName, string SymbolName, IMainThreadDataManager MainThreadDataManager, IIndicatorMetadata IndicatorMetadata, Dictionary<string, object> InstanceParameters, IChartFramePeriodContext ChartFramePeriodContext);
