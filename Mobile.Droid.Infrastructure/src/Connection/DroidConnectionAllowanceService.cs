/*
 * Android's connection check requires the app to be active as well as passing the base network
 * check. When the app becomes active or inactive, the base availability-changed notification is
 * raised again so that listeners re-query.
 */
using Mobile.Domain.Network;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Connection;

namespace Mobile.Droid.Infrastructure.Connection
{
    public class DroidConnectionAllowanceService : ConnectionAllowanceServiceBase
    {
        private readonly IActiveApplicationState _activeApplicationState;

        public DroidConnectionAllowanceService(
            IActiveApplicationState activeApplicationState,
            INetworkStateProvider networkStateProvider)
            : base(networkStateProvider)
        {
            _activeApplicationState = activeApplicationState;
            // Either transition can flip IsConnectionAllowed, so both raise the notification.
            // Dispose removes both handlers.
            _activeApplicationState.Activated += RaiseAvailabilityChanged;
            _activeApplicationState.Deactivated += RaiseAvailabilityChanged;
        }

        /// <summary>
        /// The base check is evaluated only while the app is active. Example: the network is up but
        /// the app is inactive, which gives false.
        /// </summary>
        public override bool IsConnectionAllowed => _activeApplicationState.IsActive && base.IsConnectionAllowed;

        public override void Dispose()
        {
            _activeApplicationState.Activated -= RaiseAvailabilityChanged;
            _activeApplicationState.Deactivated -= RaiseAvailabilityChanged;
            base.Dispose();
        }
    }
}
