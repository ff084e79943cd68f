/*
 * Raises a parameterless Refreshed event for push token refreshes.
 */
using System;

namespace Mobile.Infrastructure.Pushes.Token
{
    public interface IPushTokenRefreshEventSource
    {
        event Action Refreshed;
    }
}
