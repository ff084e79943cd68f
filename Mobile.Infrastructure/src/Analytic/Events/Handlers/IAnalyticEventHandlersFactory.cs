/*
 * Builds a handler for the analytic event type passed as a Type.
 */
using System;

namespace Mobile.Infrastructure.Analytic.Events.Handlers
{
    public interface IAnalyticEventHandlersFactory
    {
        IAnalyticEventHandler Create(Type eventType);
    }
}
