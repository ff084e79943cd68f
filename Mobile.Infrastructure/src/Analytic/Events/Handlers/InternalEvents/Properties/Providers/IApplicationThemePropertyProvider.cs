/*
 * Provider contract: one method adding its properties to an internal analytic event passed in.
 */
namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    public interface IApplicationThemePropertyProvider : IInternalAnalyticEventPropertiesProvider
    {
        void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent);
    }
}
