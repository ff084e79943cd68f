/*
 * Analytics event with no data, marking a switch-to-live ribbon click.
 */
namespace Mobile.Domain.Analytic.Events.Account
{
    public class SwitchToLiveRibbonClickedAnalyticEvent : IAnalyticEvent
    {
        public SwitchToLiveRibbonClickedAnalyticEvent()
        {
        }
    }
}
