/*
 * Declares AddPropertiesTo, which writes this provider's properties onto the internal analytic
 * event given.
 */
namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    public interface IDepositAssetPropertyProvider : IInternalAnalyticEventPropertiesProvider
    {
        void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent);
    }
}
