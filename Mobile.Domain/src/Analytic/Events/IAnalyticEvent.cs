/*
 * An empty base that the anonymous, logged-in and single event types all extend.
 */
using System;

namespace Mobile.Domain.Analytic.Events
{
    public interface IAnalyticEvent
    {
    }
}
