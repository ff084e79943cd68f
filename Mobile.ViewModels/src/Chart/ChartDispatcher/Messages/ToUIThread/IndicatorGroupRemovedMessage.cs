/*
 * UI-thread message naming, by id, an indicator group to be removed.
 */
namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public record IndicatorGroupRemovedMessage(string GroupId) : IToUIThreadMessage;
}
