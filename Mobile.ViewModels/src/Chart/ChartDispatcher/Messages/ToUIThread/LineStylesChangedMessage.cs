/*
 * UI-thread message pairing an indicator instance id with its new line style.
 */
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public record LineStylesChangedMessage(string InstanceId, IIndicatorLineStyle IndicatorLineStyle) : IToUIThreadMessage;
}
