/*
 * Maps one domain analytic event to an array of internal events, allowing zero or several.
 */
using Mobile.Domain.Analytic.Events;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents;

namespace Mobile.Infrastructure.Analytic.Events.Handlers
{
    public interface IAnalyticEventHandler
    {
        IInternalAnalyticEvent[] Handle(IAnalyticEvent analyticEvent);
    }
}
