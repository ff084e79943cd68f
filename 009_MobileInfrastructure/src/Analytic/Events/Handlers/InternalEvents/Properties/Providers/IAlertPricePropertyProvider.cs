namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    public interface IAlertPricePropertyProvider
    {
        void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent);
    }
}
