/*
 * Provider interface with a single method adding its properties to an internal analytic event it
 * receives.
 */
namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    public interface ILoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider : IInternalAnalyticEventPropertiesProvider
    {
        void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent);
    }
}
