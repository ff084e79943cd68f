/*
 * AddPropertiesTo writes this provider's properties onto the given internal analytic event
 * instance.
 */
namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    public interface IAnalyticEventCommonPropertiesProvider : IInternalAnalyticEventPropertiesProvider
    {
        void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent);
    }
}
