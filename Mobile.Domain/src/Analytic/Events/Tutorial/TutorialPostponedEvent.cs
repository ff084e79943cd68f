/*
 * Analytic event with no payload; the type alone carries its meaning.
 */
namespace Mobile.Domain.Analytic.Events.Tutorial
{
    public class TutorialPostponedEvent : IAnalyticEvent
    {
        public TutorialPostponedEvent()
        {
           
        }
    }
}
