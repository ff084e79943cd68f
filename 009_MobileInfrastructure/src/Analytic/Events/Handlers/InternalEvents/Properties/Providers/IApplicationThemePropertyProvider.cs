namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    public interface IApplicationThemePropertyProvider
    {
        void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent);
    }
}
