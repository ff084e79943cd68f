/*
 * Declares one creation method per parameter kind: integer, double, moving average and source.
 * Each takes the indicator service, the instance id, the parameter metadata and an untyped value.
 */
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
    public interface IParameterViewModelFactory
    {
        INamedParameterViewModel CreateIntegerParameter(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId, IParameterMetadata parameter, object value);
        /// <summary>
        /// Only the double variant returns the typed number parameter interface, so its callers get
        /// double-typed access without casting.
        /// </summary>
        INumberParameterViewModel<double> CreateDoubleParameter(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId, IParameterMetadata parameter, object value);
        INamedParameterViewModel CreateMovingAverageParameter(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId, IParameterMetadata parameter, object value);
        INamedParameterViewModel CreateSourceParameter(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId, IParameterMetadata parameter, object value);
    }
}
