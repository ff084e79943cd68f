/*
 * Analytic event with no payload; only its type distinguishes it.
 */
namespace Mobile.Domain.Analytic.Events.Copy;

public class GoToStrategyTapEvent : IAnalyticEvent
{
    public GoToStrategyTapEvent()
    {
       
    }
}
