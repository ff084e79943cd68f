/*
 * UI-thread message naming an indicator instance and the group id it moves to.
 */
namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public record IndicatorMovedToGroupMessage(string InstanceId, string GroupId) : IToUIThreadMessage;
}
