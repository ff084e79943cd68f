/*
 * Turns one indicator line style into a UIThreadLine.
 */
using Mobile.AlgoModel;
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Lines
{
    public interface IUIThreadLineFactory
    {
        UIThreadLine Create(IIndicatorLineStyle indicatorLineStyle);
    }
}
