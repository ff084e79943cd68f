/*
 * Declares a factory that returns an array of named parameter view models for one line style.
 * Besides the service and instance id, it also takes the indicator metadata.
 */
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.IndicatorList.Lines
{
    public interface ILineStyleParametersFactory
    {
        INamedParameterViewModel[] Create(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId, IIndicatorLineStyle lineStyle, IIndicatorMetadata indicatorMetadata);
    }
}
