namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    public interface IAnalyticEventCommonPropertiesProvider
    {
        void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent);
    }
}
