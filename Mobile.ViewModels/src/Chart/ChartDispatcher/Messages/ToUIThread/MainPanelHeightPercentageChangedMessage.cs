/*
 * UI-thread message carrying the main panel's new height percentage as a decimal.
 */
namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public record MainPanelHeightPercentageChangedMessage(decimal HeightPercentage) : IToUIThreadMessage;
}
