/*
 * Supplies the base identification monitor with its three dependencies and with the way the
 * created event is built from the user id string and the channel name.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Pellaro;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Analytic.Monitors.Identification
{
    [Export(InstanceKind.SingleInstance, typeof(IAnalyticIdentificationMonitor))]
    public class MobileAnalyticIdentificationMonitor : AnalyticIdentificationMonitorBase
    {
        public MobileAnalyticIdentificationMonitor(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IAnalyticService analyticService,
            IAnalyticsAuthenticationChannelTranslator analyticsAuthenticationChannelTranslator)
            : base(cIdMainConnectionStatusProvider, analyticService, analyticsAuthenticationChannelTranslator)
        {
        }

        /// <summary>
        /// The arguments are passed into the event unchanged.
        /// </summary>
        protected override PellaroCreatedAnalyticEvent CreatePellaroCreatedEvent(string userIdAsString, string channel)
        {
            return new PellaroCreatedAnalyticEvent(userIdAsString, channel);
        }
    }
}
