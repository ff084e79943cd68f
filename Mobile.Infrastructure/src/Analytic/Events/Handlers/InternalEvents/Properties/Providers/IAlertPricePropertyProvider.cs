/*
 * Properties provider whose single method adds its properties onto a given internal analytic
 * event.
 */
namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    public interface IAlertPricePropertyProvider : IInternalAnalyticEventPropertiesProvider
    {
        void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent);
    }
}
