/*
 * Declares creation of three line style parameter view models: color, dash and width. Each is
 * built from the indicator service, the indicator instance id and the line style, and is returned
 * as a named parameter view model.
 */
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.IndicatorList.Lines
{
    public interface ILineStyleParameterViewModelFactory
    {
        INamedParameterViewModel CreateColorParameter(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId, IIndicatorLineStyle indicatorLineStyle);
        INamedParameterViewModel CreateLineDashParameter(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId, IIndicatorLineStyle indicatorLineStyle);
        INamedParameterViewModel CreateLineWidthParameter(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId, IIndicatorLineStyle indicatorLineStyle);
    }
}
