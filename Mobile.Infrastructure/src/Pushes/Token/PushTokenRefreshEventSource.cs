/*
 * Exposes a parameterless Refreshed event to which token consumers subscribe, and takes a
 * main-thread dispatcher at construction.
 */
using System;
using Core.Tools.Threading;

namespace Mobile.Infrastructure.Pushes.Token
{
    public class PushTokenRefreshEventSource :
        IPushTokenRefreshEventSource
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public PushTokenRefreshEventSource(IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        public event Action Refreshed;
    }
}
