/*
 * UI-thread message carrying an indicator instance id and the group data it moved into.
 */
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public record IndicatorMovedToNewGroupMessage(string InstanceId, IndicatorGroupData GroupData) : IToUIThreadMessage;
}
