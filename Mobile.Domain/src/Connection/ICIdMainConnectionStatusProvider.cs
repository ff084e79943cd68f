/*
 * Exposes the CId connection's current status as a value source, plus events for login errors, a
 * lost connection and received authentication events. It also inherits the ready-status and
 * logged-in-user contracts, so a single object serves all of them.
 */
using Mobile.Domain.ValueSources;
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;

namespace Mobile.Domain.Connection
{
    public interface ICIdMainConnectionStatusProvider : IReadyStatusProvider, ICIdLoggedInUserService
    {
        event Action<Error> LoginError;

        event Action ConnectionLost;
        IVariableValueSource<ICIdConnectionStatus> Status { get; }

        event Action<CIdAuthEventArgs> AuthEventReceived;
    }
}
