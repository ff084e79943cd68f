/*
 * An analytic event type that adds nothing to IAnalyticEvent.
 */
using System;

namespace Mobile.Domain.Analytic.Events
{
    public interface IAnalyticLoggedInEvent : IAnalyticEvent
    {
    }
}
