/*
 * Analytic event with no payload; its type is the whole message.
 */
namespace Mobile.Domain.Analytic.Events
{
    public class ModifyPositionOpenedEvent : IAnalyticEvent
    {
        public ModifyPositionOpenedEvent()
        {
          
        }
    }
}
