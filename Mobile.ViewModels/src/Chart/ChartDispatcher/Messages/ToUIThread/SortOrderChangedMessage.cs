/*
 * UI-thread message giving an indicator instance its new integer sort order.
 */
namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public record SortOrderChangedMessage(string InstanceId, int SortOrder) : IToUIThreadMessage;
}
