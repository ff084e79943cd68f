/*
 * Adds an "environment" property from the current trader account. The Environment value is stored
 * directly, without conversion to a label. AddOptionalProperty turns a missing account into
 * "unknown", so the property always carries a non-null value.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.User;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    [Export(InstanceKind.SingleInstancePerProcess, typeof(ILoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider))]
    public class LoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider : ILoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider
    {
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;

        public LoggedInTraderAccountEnvironmentAnalyticEventPropertyProvider(ICurrentTraderAccountProvider currentTraderAccountProvider)
        {
            _currentTraderAccountProvider = currentTraderAccountProvider;
        }

        public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
        {
            internalAnalyticEvent.AddOptionalProperty("environment", _currentTraderAccountProvider.CurrentTraderAccount?.Environment);
        }
    }
}
