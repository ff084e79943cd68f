/*
 * Declares a factory that produces a named parameter view model for one indicator parameter from
 * its metadata and its current value.
 */
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
    public interface IParameterViewModelByValueTypeFactory
    {
        INamedParameterViewModel Create(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId, IParameterMetadata parameter, object value);
    }
}
