/*
 * UI-thread message carrying a new height percentage for one indicator group.
 */
namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public record IndicatorGroupHeightPercentageChangedMessage(string GroupId, decimal HeightPercentage) : IToUIThreadMessage;
}
