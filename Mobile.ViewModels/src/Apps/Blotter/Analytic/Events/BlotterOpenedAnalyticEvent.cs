/*
 * Empty IAnalyticEvent implementation that carries no data beyond its own type.
 */
using Mobile.Domain.Analytic.Events;

namespace Mobile.ViewModels.Apps.Blotter.Analytic.Events
{
    public class BlotterOpenedAnalyticEvent : IAnalyticEvent
    { }
}
