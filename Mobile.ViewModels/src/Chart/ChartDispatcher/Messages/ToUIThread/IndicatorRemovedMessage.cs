/*
 * UI-thread message identifying a removed indicator instance by its id alone.
 */
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public record IndicatorRemovedMessage(string InstanceId) : IToUIThreadMessage;
}
