using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;

namespace Mobile.Domain.Connection
{
    public interface ICIdMainConnectionStatusProvider : IReadyStatusProvider, ICIdLoggedInUserService
    {
        event Action<Error> LoginError;

        event Action ConnectionLost;

        event Action<CIdAuthEventArgs> AuthEventReceived;
    }
}
