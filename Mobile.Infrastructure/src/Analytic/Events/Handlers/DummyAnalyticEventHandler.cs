/*
 * Handler that turns every analytic event into no internal events, returning the same shared empty
 * array on every call.
 */
using Core.Container.Attributes;
using Mobile.Domain.Analytic.Events;
using Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents;

namespace Mobile.Infrastructure.Analytic.Events.Handlers
{
    public class DummyAnalyticEventHandler : IAnalyticEventHandler
    {
        private readonly IInternalAnalyticEvent[] _emptyEvents = new IInternalAnalyticEvent[0];

        public IInternalAnalyticEvent[] Handle(IAnalyticEvent analyticEvent)
        {
            return _emptyEvents;
        }
    }
}
