/*
 * Exposes parameterless events for entering the foreground and the background.
 */
using System;

namespace Mobile.Infrastructure.Application
{
    public interface IApplicationLifecycleEventsSource
    {
        event Action EnterForeground;
        event Action EnterBackground;
    }
}
