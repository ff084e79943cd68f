/*
 * Properties provider exposing one method that adds properties to the supplied internal analytic
 * event.
 */
namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    public interface ILoggedInCidUserAnalyticEventPropertyProvider : IInternalAnalyticEventPropertiesProvider
    {
        void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent);
    }
}
