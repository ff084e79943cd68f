/*
 * Supplies the anonymous analytics id by returning, unchanged, whatever id IUserMachineIdProvider
 * reports for this machine.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation;

namespace Mobile.Infrastructure.Analytic
{
    [Export(typeof(IAnalyticsAnonymousIdProvider))]
    public class AnalyticsAnonymousIdProvider :IAnalyticsAnonymousIdProvider
    {
        private readonly IUserMachineIdProvider _userMachineIdProvider;

        public AnalyticsAnonymousIdProvider(IUserMachineIdProvider userMachineIdProvider)
        {
            _userMachineIdProvider = userMachineIdProvider;
        }

        public string GetAnonymousId()
        {
            return _userMachineIdProvider.Id;
        }
    }
}
