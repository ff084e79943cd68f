/*
 * Adds a "userId" property taken from the currently logged-in user. With nobody logged in the
 * value is null, and because AddProperty is used rather than AddOptionalProperty, that null is
 * stored as is instead of becoming "unknown".
 */
using Core.Container.Attributes;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
    [Export(InstanceKind.SingleInstancePerProcess, typeof(ILoggedInCidUserAnalyticEventPropertyProvider))]
    public class LoggedInCidUserAnalyticEventPropertyProvider : ILoggedInCidUserAnalyticEventPropertyProvider
    {
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;

        public LoggedInCidUserAnalyticEventPropertyProvider(ICIdLoggedInUserService cIdLoggedInUserService)
        {
            _cIdLoggedInUserService = cIdLoggedInUserService;
        }

        public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
        {
            internalAnalyticEvent.AddProperty("userId", _cIdLoggedInUserService.LoggedInUser?.UserId);
        }
    }
}
