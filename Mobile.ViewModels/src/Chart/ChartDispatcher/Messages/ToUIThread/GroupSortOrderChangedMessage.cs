/*
 * UI-thread message carrying a new sort order for the group with the given id.
 */
namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public record GroupSortOrderChangedMessage(string GroupId, int SortOrder) : IToUIThreadMessage;
}
